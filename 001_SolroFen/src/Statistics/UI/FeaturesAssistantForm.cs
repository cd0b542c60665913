/*
 * A window that tabulates FeatureCounters' statistics: one row per feature carrying a
 * StatisticsCounter attribute, with its title, description, use count and time saved, the highest
 * count first, plus a total line. EnsureDisplayed finds an already open instance through
 * Application.OpenForms or creates one, refills it and brings it forward, so repeated calls keep a
 * single window showing fresh numbers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Common.Features;
using SolroFen.Utils;

namespace SolroFen.Statistics.UI
{
    /// <summary>
    /// The features assistant ("Feature usage statistics"): every feature with a usage counter,
    /// how many times it was used and the time that saved, the most used first, and the total.
    /// </summary>
    public class FeaturesAssistantForm : Form
    {
        private readonly ListView featuresList;
        private readonly Label totalLabel;

        public FeaturesAssistantForm()
        {
            Text = "Feature usage statistics";
            Icon = Properties.Resources.MainIcon;
            Width = 640;
            Height = 480;
            StartPosition = FormStartPosition.CenterScreen;

            featuresList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            featuresList.Columns.Add("Feature", 220);
            featuresList.Columns.Add("Description", 220);
            featuresList.Columns.Add("Used", 60, HorizontalAlignment.Right);
            featuresList.Columns.Add("Time saved", 90, HorizontalAlignment.Right);
            totalLabel = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

            // The list is added before the label so that the label's bottom dock is laid out first
            // and the list fills what remains.
            Controls.Add(featuresList);
            Controls.Add(totalLabel);
        }

        public static void EnsureDisplayed()
        {
            var existing = Application.OpenForms
                .OfType<FeaturesAssistantForm>()
                .FirstOrDefault() ?? new FeaturesAssistantForm();
            // The counts go on while the form is open, so each call reads them again.
            existing.FillStatistics();
            existing.Show();
            existing.Activate();
        }

        private void FillStatistics()
        {
            var counts = FeatureCounters.Instance.GetCounts();
            var rows = EnumUtils<Common.Features.Feature>.GetValues()
                .Select(feature => new
                {
                    Feature = feature,
                    Counter = EnumUtils<Common.Features.Feature>.GetAttribute<StatisticsCounterAttribute>(feature)
                })
                .Where(it => it.Counter != null)
                .Select(it =>
                {
                    int count;
                    // A feature that was never used has no entry, so TryGetValue leaves count at
                    // 0.
                    counts.TryGetValue(it.Feature.ToString(), out count);
                    var title = EnumUtils<Common.Features.Feature>.GetAttribute<TitleAttribute>(it.Feature);
                    var description = EnumUtils<Common.Features.Feature>.GetAttribute<DescriptionAttribute>(it.Feature);
                    // Time saved is count times SavingSeconds, widened to long first so the
                    // product cannot overflow int; 12 uses at 30 seconds give 360 seconds, shown
                    // as 00:06:00. Tag keeps the count for the descending sort, which is stable,
                    // so equal counts stay in the enum's order.
                    return new ListViewItem(new[]
                    {
                        title != null ? title.Value : it.Feature.ToString(),
                        description != null ? description.Description : string.Empty,
                        count.ToString(),
                        TimeSpan.FromSeconds((long)count * it.Counter.SavingSeconds).ToString()
                    }) { Tag = count };
                })
                .OrderByDescending(it => (int)it.Tag)
                .ToArray();

            // BeginUpdate holds repainting until all rows are in, and clearing first keeps a
            // refill from doubling them.
            featuresList.BeginUpdate();
            featuresList.Items.Clear();
            featuresList.Items.AddRange(rows);
            featuresList.EndUpdate();

            // The total sums every stored count, including names whose current feature has no
            // StatisticsCounter attribute and so gets no row, so it can exceed the sum of the Used
            // column.
            totalLabel.Text = string.Format("Features used {0} times, saving {1}",
                counts.Values.Sum(), FeatureCounters.Instance.SavedTime);
        }
    }
}
