using SolroFen.Commands.Specialized;

namespace SolroFen.Services.Statistics
{
    /// <summary>
    /// Usage statistics ("Statistics"): the features assistant shows how often each feature was
    /// used (FeatureCounters) and the time that saved.
    /// </summary>
    public class StatisticsService
    {
        public static readonly StatisticsService Instance = new StatisticsService();

        private StatisticsService()
        {
        }

        public void ShowStatistics()
        {
            new InvokeFeaturesAssistantCommand().Execute();
        }
    }
}
