using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using SolroFen.Common.Features;
using SolroFen.Settings;
using SolroFen.Utils;

namespace SolroFen.Statistics
{
	/// <summary>
	/// Usage statistics: how many times each feature was used, and how much time that saved by
	/// the SavingSeconds of the feature's StatisticsCounter attribute. The counts are kept in the
	/// application settings (one key per feature) and are put there whenever those are flushed.
	/// </summary>
	public class FeatureCounters
	{
		private const string CounterKeyPrefix = "FeatureCounter.";
		private const string SavedSecondsKey = "FeatureCounters.SavedSeconds";

		public static readonly FeatureCounters Instance = new FeatureCounters(AppSettings.Instance);

		private readonly object _syncRoot = new object();
		private readonly Dictionary<string, int> _counts = new Dictionary<string, int>(StringComparer.Ordinal);
		private long _savedSeconds;

		/// <summary>
		/// Reads the stored counts of every feature of both feature lists and registers to store
		/// them again on every flush.
		/// </summary>
		private FeatureCounters(AppSettings store)
		{
			foreach (var name in Enum.GetNames(typeof(Common.Features.Feature)).Union(Enum.GetNames(typeof(Feature))))
			{
				var count = store.Take(CounterKeyPrefix + name, 0);
				if (count > 0)
				{
					_counts[name] = count;
				}
			}

			_savedSeconds = store.Take(SavedSecondsKey, 0L);

			store.BeforeFlush += () => Store(store);
		}

		/// <summary>
		/// Counts one use of a feature. Only features marked with a StatisticsCounter attribute are
		/// counted; the others are no usage statistic.
		/// </summary>
		public void Invoked(Common.Features.Feature feature)
		{
			var counter = GetCounterAttribute(feature);
			if (counter == null)
			{
				return;
			}

			Count(feature.ToString(), counter.SavingSeconds);
		}

		/// <summary>
		/// Counts one use of a feature of the earlier feature list. A feature that is also on the
		/// current list (by its name, or by its description as the current one's title or
		/// description) shares its counter and its saving; any other one is counted with no saving.
		/// </summary>
		public void FeatureInvoked(Feature feature)
		{
			var name = feature.ToString();
			var description = EnumUtils<Feature>.GetAttribute<DescriptionAttribute>(feature)?.Description.Trim();
			Common.Features.Feature parsed;
			var current = Enum.TryParse(name, out parsed) ? parsed
				: EnumUtils<Common.Features.Feature>.GetValues().Cast<Common.Features.Feature?>().FirstOrDefault(it => description != null
					&& (description == EnumUtils<Common.Features.Feature>.GetAttribute<DescriptionAttribute>(it.Value)?.Description
						|| description == EnumUtils<Common.Features.Feature>.GetAttribute<TitleAttribute>(it.Value)?.Value));
			var counter = current != null ? GetCounterAttribute(current.Value) : null;

			Count(counter != null ? current.ToString() : name, counter != null ? counter.SavingSeconds : 0);
		}

		/// <summary>
		/// The same as FeatureInvoked: one more use of the feature.
		/// </summary>
		public void Increment(Feature feature)
		{
			FeatureInvoked(feature);
		}

		/// <summary>
		/// How many times each counted feature was used, by feature name, as it stands now.
		/// </summary>
		public IDictionary<string, int> GetCounts()
		{
			lock (_syncRoot)
			{
				return new Dictionary<string, int>(_counts, StringComparer.Ordinal);
			}
		}

		/// <summary>
		/// The time all counted uses saved.
		/// </summary>
		public TimeSpan SavedTime
		{
			get
			{
				lock (_syncRoot)
				{
					return TimeSpan.FromSeconds(_savedSeconds);
				}
			}
		}

		private void Count(string name, int savingSeconds)
		{
			lock (_syncRoot)
			{
				int count;
				_counts.TryGetValue(name, out count);
				_counts[name] = count + 1;
				_savedSeconds += savingSeconds;
			}
		}

		private void Store(AppSettings store)
		{
			KeyValuePair<string, int>[] counts;
			long savedSeconds;
			lock (_syncRoot)
			{
				counts = _counts.ToArray();
				savedSeconds = _savedSeconds;
			}

			foreach (var item in counts)
			{
				store.Put(CounterKeyPrefix + item.Key, item.Value);
			}

			store.Put(SavedSecondsKey, savedSeconds);
		}

		private static StatisticsCounterAttribute GetCounterAttribute(Common.Features.Feature feature)
		{
			var field = typeof(Common.Features.Feature).GetField(feature.ToString(), BindingFlags.Public | BindingFlags.Static);
			return field == null ? null : (StatisticsCounterAttribute)Attribute.GetCustomAttribute(field, typeof(StatisticsCounterAttribute));
		}
	}
}
