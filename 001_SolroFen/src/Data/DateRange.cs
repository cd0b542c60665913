using System;
using System.Xml.Serialization;

namespace SolroFen.Data
{
    /// <summary>
    /// A time filter of a history search: one of the ranges that end now, or a custom range whose
    /// bounds may each be open. It is kept with the search settings, so it serializes as Type and
    /// the two custom bounds.
    /// </summary>
    public class DateRange
    {
        public DateRangeType Type { get; set; }

        /// <summary>
        /// Type, under the name the execution history search uses.
        /// </summary>
        [XmlIgnore]
        public DateRangeType RangeType
        {
            get { return Type; }
            set { Type = value; }
        }

        /// <summary>
        /// Type, under the name the script history search uses.
        /// </summary>
        [XmlIgnore]
        public DateRangeType DateRangeType
        {
            get { return Type; }
            set { Type = value; }
        }

        /// <summary>
        /// Read only for Custom; null leaves that end open.
        /// </summary>
        public DateTime? CustomDateFrom { get; set; }

        public DateTime? CustomDateTo { get; set; }

        /// <summary>
        /// The bounds of the range at this moment: the last hour, day or week, the last month,
        /// the custom bounds, or none for NotSpecified. A null bound is open.
        /// </summary>
        public void CalcRealRange(out DateTime? from, out DateTime? until)
        {
            var now = DateTime.Now;
            until = null;
            switch (Type)
            {
                case Data.DateRangeType.WithinLastHour:
                    from = now.AddHours(-1);
                    break;
                case Data.DateRangeType.WithinLastDay:
                    from = now.AddDays(-1);
                    break;
                case Data.DateRangeType.WithinLastWeek:
                    from = now.AddDays(-7);
                    break;
                case Data.DateRangeType.PastMonth:
                    from = now.AddMonths(-1);
                    break;
                case Data.DateRangeType.Custom:
                    from = CustomDateFrom;
                    until = CustomDateTo;
                    break;
                default:
                    from = null;
                    break;
            }
        }
    }
}
