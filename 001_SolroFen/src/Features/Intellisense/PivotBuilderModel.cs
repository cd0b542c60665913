/*
 * Finds a query specification around a caret in a parsed code tree and assembles pivot query text
 * from it, using the aggregate, group, extra groups and value list that the caller picks.
 * TryCreateFrom is the only way to get an instance, since the constructor is private. It throws
 * BizLogicException when any of its checks fails. Aggregates and GroupCandidates re-walk the
 * stored tree each time they are enumerated. Every literal piece of text comes from GetString by
 * numeric id.
 */
#region T:D: references
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TvuJTn1lOliRmB13sq;
using SolroFen.Common;
using SolroFen.Common.Exceptions;
using SolroFen.Services.Parser;
using SolroFen.Services.Parser.Dom;
#endregion
namespace SolroFen.Features.Intellisense
{
    public class PivotBuilderModel
    {
		public CodeObject QuerySpecification { get; }

		public IEnumerable<CodeObject> Aggregates => GetAggregates(QuerySpecification);

		public IEnumerable<CodeObject> GroupCandidates => GetGroupCandidates(QuerySpecification);

		private PivotBuilderModel(CodeObject querySpecification)
		{
			QuerySpecification = querySpecification;
		}
		
		/// <summary>
		/// Walks up from the terminal at the caret to the nearest ancestor that passes the type
		/// check. Each of four failures throws with its own message: no terminal or ancestor, a
		/// node with errors, no aggregates, or no group candidates.
		/// </summary>
		public static PivotBuilderModel TryCreateFrom(CodeObject source, Location caret)
		{
			var terminal = source.FindTerminal(caret);
			var querySpecification = terminal?.FindUp(it => it.IsInstanceOf(GetString(25452)));

			if (querySpecification == null || querySpecification.HasErrors)
				throw new BizLogicException(GetString(95516));

			if (!GetAggregates(querySpecification).Any())
				throw new BizLogicException(GetString(95640));

			if (!GetGroupCandidates(querySpecification).Any())
				throw new BizLogicException(GetString(95712));

			return new PivotBuilderModel(querySpecification);
		}
		
		/// <summary>
		/// Emits the group, then each extra group, then the aggregate, each with an optional alias.
		/// After these come the query specification's property SQL and a second section holding the
		/// function name, the aggregate alias, the group alias and the values.
		/// </summary>
		public string BuildPivotQuery(
			CodeObject aggregate, string aggregateAlias,
			CodeObject group, string groupAlias,
			IEnumerable<PivotGroup> extraGroups,
			IList<string> values)
		{
			var sb = new StringBuilder();

			sb.AppendLine(GetString(95798));
			sb.AppendLine(GetString(29052));
			sb.Append(GetString(95828));
			sb.Append(group.Sql);
			if (!string.IsNullOrEmpty(groupAlias))
				sb.Append(string.Format(GetString(95846), groupAlias));
			sb.AppendLine();

			foreach (var extraGroup in extraGroups)
			{
				sb.Append(GetString(5892));
				sb.Append(extraGroup.Column.Sql);
				if (!string.IsNullOrEmpty(extraGroup.Alias))
					sb.Append(string.Format(GetString(95846), extraGroup.Alias));
				sb.AppendLine();
			}

			sb.Append(GetString(5892));
			sb.Append(
				aggregate.GetObjectProperty(GetString(95864)).As(GetString(95888)).Children
				        .SelectMany(it => it.Tokens).Aggregate(string.Empty, (result, it) => result + it.Text));
			if (!string.IsNullOrEmpty(aggregateAlias))
				sb.Append(string.Format(GetString(95846), aggregateAlias));
			sb.AppendLine();
			sb.AppendLine(QuerySpecification.GetObjectProperty(GetString(95960)).Sql);

			sb.AppendLine(GetString(95984));
			sb.Append(GetString(96010));
			sb.Append(
				aggregate.GetObjectProperty(GetString(95864)).As(GetString(95888))
				         .GetProperty<string>(GetString(96026)));
			sb.Append(GetString(29052));
			// The implicit alias can be null, which StringBuilder.Append adds as nothing.
			sb.Append(
				string.IsNullOrEmpty(aggregateAlias)
					? GetAggregateImplicitAlias(aggregate)
					: aggregateAlias);
			sb.Append(GetString(4190));
			sb.Append(GetString(96054));
			sb.Append(string.IsNullOrEmpty(groupAlias) ? GetGroupImplicitAlias(group) : groupAlias);
			sb.Append(GetString(96068));
			// Seedless Aggregate joins the values with a separator between each pair, so
			// ["a","b","c"] gives a, separator, b, separator, c. An empty list throws
			// InvalidOperationException.
			sb.Append(values.Aggregate((result, it) => result + GetString(5892) + it));
			sb.Append(GetString(4190));
			sb.AppendLine(GetString(96082));

			return sb.ToString();
		}
		
		public string GetAggregateAlias(CodeObject aggregate)
		{
			return aggregate.GetObjectProperty(GetString(96102))
			                ?.GetProperty<string>(GetString(4346));
		}

		/// <summary>
		/// Returns null unless Examine yields the function object and its first child converts
		/// through As.
		/// </summary>
		public string GetAggregateImplicitAlias(CodeObject aggregate)
		{
			var column = aggregate
			             .GetObjectProperty(GetString(95864))
			             .As(GetString(95888))
			             .Examine(it => it.Children.Count() == 1);

			if (column == null)
				return null;

			var reference = column.Children.First().As(GetString(96116));
			if (reference == null)
				return null;

			return reference.GetObjectProperty(GetString(96184)).GetProperty<string>(GetString(4346));
		}

		public string GetGroupImplicitAlias(CodeObject group)
		{
			// Only the As result is null-guarded, and the GetObjectProperty result is used
			// directly.
			return group.As(GetString(96228))?.GetObjectProperty(GetString(96276))
			            .GetProperty<string>(GetString(4346));
		}

		private static IEnumerable<CodeObject> GetAggregates(CodeObject querySpecification)
		{
			return querySpecification
			       .GetObjectProperty(GetString(94056))
			       .GetObjectProperty(GetString(94084))
			       .AsObjectCollection()
			       .Where(IsPlainAggregate);
		}

		/// <summary>
		/// An item counts only if it converts through As, its function property converts too, and
		/// the boolean flag on that function is false.
		/// </summary>
		private static bool IsPlainAggregate(CodeObject it)
		{
			var expression = it.As(GetString(173382));
			if (expression == null)
				return false;

			var function = expression.GetObjectProperty(GetString(95864)).As(GetString(95888));
			return function != null && !function.GetProperty<bool>(GetString(201032));
		}

		/// <summary>
		/// Lazy iterator that yields nothing when the property is missing. The Any calls in
		/// TryCreateFrom run this walk, and every later enumeration runs it again.
		/// </summary>
		private static IEnumerable<CodeObject> GetGroupCandidates(CodeObject querySpecification)
		{
			var selectList = querySpecification.GetObjectProperty(GetString(201092));
			if (selectList == null)
				yield break;

			var candidates = selectList
			                 .GetObjectProperty(GetString(48940))
			                 .AsObjectCollection()
			                 .Where(it => it.IsInstanceOf(GetString(201048)))
			                 .Select(it => it.GetObjectProperty(GetString(95864)));

			foreach (var candidate in candidates)
				yield return candidate;
		}

		private static string GetString(int id)
		{
			return swaOlMX9j2hE9qv5kK.OcjH1LwbVng(id);
		}
	}
}
