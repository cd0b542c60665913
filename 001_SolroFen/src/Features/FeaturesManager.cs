using System;

namespace SolroFen.Features
{
    /// <summary>
    /// The editor features ServicesManager starts with the services: the IntelliSense completion
    /// mode and the vertical guidelines. Nothing in the project says more of them than those calls,
    /// so each keeps only what its caller hands it.
    /// </summary>
    public class FeaturesManager
    {
        public static readonly FeaturesManager Instance = new FeaturesManager();

        private readonly IntellisenseCompletionModeFeature _intellisenseCompletionMode = new IntellisenseCompletionModeFeature();
        private readonly GuideLinesFeature _guideLines = new GuideLinesFeature();

        private FeaturesManager()
        {
        }

        public IntellisenseCompletionModeFeature IntellisenseCompletionMode
        {
            get { return _intellisenseCompletionMode; }
        }

        public GuideLinesFeature GuideLines
        {
            get { return _guideLines; }
        }
    }

    public class IntellisenseCompletionModeFeature
    {
        private Func<bool> _checkedByDefault;

        /// <summary>
        /// Takes the setting that says whether the completion mode starts switched on
        /// (SolroFenSettings.IntellisenseCompletionModeCheckedByDefault), read when it is needed.
        /// </summary>
        public void Initialize(Func<bool> checkedByDefault)
        {
            _checkedByDefault = checkedByDefault;
        }
    }

    public class GuideLinesFeature
    {
        /// <summary>
        /// Runs on launch and on every settings change; no setting of the guidelines exists yet,
        /// so there is nothing to apply.
        /// </summary>
        public void Update()
        {
        }
    }
}
