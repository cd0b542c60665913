/*
 * Finds SQL identifiers and start/stop keywords in the text of an EnvDTE TextDocument. Small
 * helpers test whether a name needs brackets and collect names that begin with @ or #.
 * SearchForValidIdentifiers matches multipart names in the selection, or in lines around the
 * cursor, and splits each match into parts. It either resolves the parts through MatchRealObjects
 * against a list of known objects or keeps the raw match under the cursor, and records editor
 * start and end points for each result. FindMatchingToken rewrites the document text while
 * ReplaceWithOffsetMap keeps an offset map, so it can locate the keyword under the cursor, walk to
 * its partner and select it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroFen.Data;
using Microsoft.SqlServer.Management.Common;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo;
using System.Collections;
using Microsoft.SqlServer.Management.Smo.Broker;
using SolroFen.Utils;
using NLog;
using SolroFen.Framework;
using SolroFen.Features.MatchingTokensNavigation;

namespace SolroFen.SqlEditor
{
	/// <summary>
	/// Stateless: every member is static and the only fields are constants, so calls share no
	/// state.
	/// </summary>
	public static class DbObjectScanner
	{
		/// <summary>
		/// FindMatchingToken upper-cases the single capture of a start/stop match and compares it
		/// with these constants: either opening token lowers the nesting depth and the closing
		/// token raises it.
		/// </summary>
		private const string OpeningToken = "OPENING_TOKEN";
		private const string AlternateOpeningToken = "ALTERNATE_OPENING_TOKEN";
		private const string ClosingToken = "CLOSING_TOKEN";

		/// <summary>
		/// Pattern and replacement pairs used by FindMatchingToken with RegexOptions.IgnoreCase, in
		/// the order 3, 4, 5, after the offset-mapped rewrites.
		/// </summary>
		private const string NormalizePattern3 = "NORMALIZE_PATTERN_3";
		private const string NormalizeReplacement3 = "NORMALIZE_REPLACEMENT_3";
		private const string NormalizePattern4 = "NORMALIZE_PATTERN_4";
		private const string NormalizeReplacement4 = "NORMALIZE_REPLACEMENT_4";
		private const string NormalizePattern5 = "NORMALIZE_PATTERN_5";
		private const string NormalizeReplacement5 = "NORMALIZE_REPLACEMENT_5";

		public static bool CheckIsRegularIdentifier(string sIdent, bool bInclVars)
		{
			// Accepts an optional @ or @@ (only when bInclVars), an optional leading #, one or
			// more \w characters and an optional trailing #. For example "#tmp" passes, "@x"
			// passes only with bInclVars, and "my table" fails because of the space.
			MatchCollection matches = Regex.Matches(sIdent, bInclVars ? @"^(@@?)?(\#)?(\w+)(\#)?$" : @"^(\#)?(\w+)(\#)?$");
			return matches.Count == 1 && matches[0].Length == sIdent.Length;
		}

		public static string DelimitIdentifierIfNeeded(string sIdent, bool bInclVars)
		{
			if(CheckIsRegularIdentifier(sIdent, bInclVars))
				return sIdent;

			// Wraps the name in brackets and doubles any closing bracket inside it, so "a]b"
			// becomes "[a]]b]".
			return string.Concat("[", sIdent.Replace("]", "]]"), "]");
		}

		public static StringCollection ScanForLocals(string sText)
		{
			StringCollection v;
			Regex oRxIdents;
			int GroupOrName;
			MatchCollection matches;

			v = new StringCollection();
			
			// The pattern's named group "Ident" can capture several times within one match, so
			// every capture is checked, not just the last.
			oRxIdents = new Regex(RegexSqlCommon.GetLocalIdentifierPattern());
			GroupOrName = oRxIdents.GroupNumberFromName("Ident");
			matches = oRxIdents.Matches(sText);

			foreach(Match m in matches)
			{					
				foreach( Capture nm in m.Groups[GroupOrName].Captures)
				{
					// IndexOfAny returns -1 when neither character occurs and a positive index
					// when it occurs later, so only names that begin with @ or # are kept.
					// Duplicates are dropped case-sensitively, and the first occurrence keeps its
					// place.
					if(nm.Value.IndexOfAny(new char[] { '@', '#'}) != 0) continue;
					if(v.Contains(nm.Value)) continue;
					v.Add(nm.Value);
				}
			}

			return v;
		}

		[Obsolete]
		public static List<DbObjectSearchResult> SearchForValidIdentifiers(TextDocument textDocument, SqlConnectionInfo connection, IList<SuperObjectInfo> objects, int iSearchContextExpansionLines, bool bMatchRealObjects)
		{
			List<DbObjectSearchResult> res = new List<DbObjectSearchResult>();

			//проверим на null
			if(textDocument == null 
				|| objects == null 
				|| connection == null)
				return res; //если мы не можем выполнить
			
			TextSelection oCurSel = textDocument.Selection;


			//снятие текущей позиции курсора
			EditPoint ptCursor = textDocument.CreateEditPoint(oCurSel.BottomPoint);

			//регулярка, которая подойдет для скриптов с полными именами объектов
			Regex oRx = new Regex(RegexSqlCommon.GetObjectIdentifierPattern());

			//сохранение стартового положения куда хотим выделить
			EditPoint ptSearchStart = textDocument.CreateEditPoint(oCurSel.TopPoint);
			EditPoint ptSearchEnd = textDocument.CreateEditPoint(oCurSel.BottomPoint);
			//опредеим начальную и конечные точки для поиска


			if(oCurSel.IsEmpty)
			{
				ptSearchStart.MoveToLineAndOffset(ptCursor.Line - iSearchContextExpansionLines < 1 ? 1 : ptCursor.Line - iSearchContextExpansionLines, 1);
				ptSearchEnd.MoveToLineAndOffset(ptCursor.Line + iSearchContextExpansionLines > textDocument.EndPoint.Line ? textDocument.EndPoint.Line : ptCursor.Line + iSearchContextExpansionLines, 1);
			}
			
			string sSearchingText = "";
			if(oCurSel.IsEmpty)
				sSearchingText = ptCursor.GetLines(ptSearchStart.Line, ptSearchEnd.Line + 1).Replace("\t"," ");
			else
				sSearchingText = oCurSel.Text.Replace("\t", " ");

			MatchCollection matches;

			//получим колекции
			matches = oRx.Matches(sSearchingText);			
			
			int iCapturedIdentifiers = oRx.GroupNumberFromName("someIdents");
			int iCapturedIdentifiesDots = oRx.GroupNumberFromName("someIdentsDots");
			
				
			//перебор всех совпадений
			foreach(Match m in matches)
			{
				DbObjectSearchResult item = null;

				StringCollection tmpIdentifiers = new StringCollection();

				//для каждого совпадение просмотруем, находится ли курсор в этой области
				//если да - то извлечем все, что возможно
				//если нет - то 3 части из 4 в идеале можно будет получить из дефолтов конекта
				//single define optimization
				bool isAtCursorLocation = ptCursor.AbsoluteCharOffset - 1 >= m.Index + ptSearchStart.AbsoluteCharOffset && ptCursor.AbsoluteCharOffset - 1 < m.Index + m.Length + ptSearchStart.AbsoluteCharOffset;
                
				if(m.Groups[iCapturedIdentifiers].Captures.Count > 0)
					if(iSearchContextExpansionLines != 0 || isAtCursorLocation)
					{
						for(int iCount = m.Groups[iCapturedIdentifiers].Captures.Count, i = 0; i < iCount; i++)
						{							
							Capture t = m.Groups[iCapturedIdentifiers].Captures[i]; //NASTY: GroupCollection[x].Capture relies on Match#m_matches - shared arrays in almost all .Net Regex objects
							tmpIdentifiers.Add(t.Value);

							// Assumes someIdentsDots has one capture for each capture of
							// someIdents; otherwise this index throws.
							string sInclDots = m.Groups[iCapturedIdentifiesDots].Captures[i].Value;
							// Each extra dot before the final one adds an empty part for a skipped
							// level. Tracing "db..": j starts at 2, s[2] is '.', so one "" is
							// added; s[1] is 'b', so the loop stops. This gives db, "".
							for(int j = sInclDots.Length - 2; j >= 0 && sInclDots[j--] == '.'; tmpIdentifiers.Add("")) {};
							// A final part that ends in a dot adds a trailing empty part, so
							// "dbo." yields dbo, "".
							if(i == iCount - 1 && sInclDots[sInclDots.Length - 1] == '.') tmpIdentifiers.Add("");
							

						}
          
						if(bMatchRealObjects)
						{
							//генерим набор объектов
							List<DbObjectSearchResult> matchedResults = MatchRealObjects(objects, m.Value, tmpIdentifiers, connection);
							// Only exact matches are returned. Each one is given the whole match
							// span, and results are de-duplicated by MultipartName across all
							// matches.
							matchedResults.Where(e => e.IsExactlyMatched).ToList().ForEach(delegate(DbObjectSearchResult item_)
							{
								item_.StartPoint = textDocument.CreateEditPoint(oCurSel.TopPoint);
								item_.StartPoint.MoveToAbsoluteOffset(ptSearchStart.AbsoluteCharOffset + m.Index);

								item_.EndPoint = textDocument.CreateEditPoint(oCurSel.TopPoint);
								item_.EndPoint.MoveToAbsoluteOffset(ptSearchStart.AbsoluteCharOffset + m.Index + m.Length);

								item_.IsAtCursorLocation = isAtCursorLocation;

								if(res.Find(existing => existing.SuperInfoObject.MultipartName == item_.SuperInfoObject.MultipartName) == null)
									res.Add(item_);
							});
						}
						else if(isAtCursorLocation)
						{
							// Without object matching, a raw result is kept only for the match
							// under the cursor, de-duplicated by the original text.
							item = new DbObjectSearchResult(m.Value, tmpIdentifiers, connection, null);
							
							//set owner-time properties
							item.StartPoint = textDocument.CreateEditPoint(textDocument.Selection.TopPoint);
							item.StartPoint.MoveToAbsoluteOffset(ptSearchStart.AbsoluteCharOffset + m.Index);

							item.EndPoint = textDocument.CreateEditPoint(textDocument.Selection.TopPoint);
							item.EndPoint.MoveToAbsoluteOffset(ptSearchStart.AbsoluteCharOffset + m.Index + m.Length);

							item.IsAtCursorLocation = isAtCursorLocation;

							if(res.Find(existing => existing.OriginalInputString == item.OriginalInputString) == null)
								res.Add(item);
						}
					}
			}
			return res;
		}

		[Obsolete]
		public static List<DbObjectSearchResult> MatchRealObjects(IList<SuperObjectInfo> objects, string origMatchedString, StringCollection Identifiers, SqlConnectionInfo connection)
		{      
			//сначала полное совпадение по всем идентификаторам
			//если ничего не найдено - идем выше
			//заполнили делент

			string[] defaults = DbObjectSearchResult.GetDetaults(connection);

			bool isExactlyMatched = false;

			List<DbObjectSearchResult> res = new List<DbObjectSearchResult>();
			
			StringCollection filters = new StringCollection();

			// Pass i=0 uses every part; pass i=1 (only when there are at least two parts) drops
			// the last part.
			for(int i = 0; i <= 1 && Identifiers.Count > i; i++)
			{				
				// start is the context level where the first typed part lands once the parts are
				// aligned to the right. Each pass of the while loop shifts them one level left and
				// fills the levels before them with connection defaults. If there are more parts
				// than levels, start is negative and stop equals start, so only one pass runs.
				int start = DbObjectSearchResult.m_DBContextLevels.Length - Identifiers.Count;
				int stop = 0;

				if(start < stop)
					stop = start;



				//по каждой схеме
				while(start >= stop)
				{
					StringCollection fs = new StringCollection();
					// Worked example, assuming 4 levels and parts [dbo, T]. In pass 0, start=2
					// gives d0/d1/dbo/T, start=1 gives d0/dbo/T, and start=0 gives dbo/T. Pass 1
					// then gives d0/d1/dbo, d0/dbo and dbo.
					for(int k = 0; k <= start + Identifiers.Count -1 - i; k++)
					{
						// An empty part at the last position adds no segment, so a trailing dot
						// shortens the filter instead of inserting a default.
						if((k == start + Identifiers.Count -1 - i) && string.IsNullOrEmpty(Identifiers[k - start])) continue;
						// Each slot takes the typed part when one is present and non-empty;
						// otherwise it takes the connection default for that level.
						string realIdent = (k >= start && k <= (start + Identifiers.Count)) && (!string.IsNullOrEmpty(Identifiers[k - start])) ? Identifiers[k - start] : defaults[k];

						fs.Add(DelimitIdentifierIfNeeded(realIdent, false));
					}

					//объеденим в стринг для поиска
                    string[] arr = new string[fs.Count];
                    fs.CopyTo(arr, 0);
                    string filter = string.Join("/", arr);
                    
					// Only filters that found objects are remembered, so a filter that matched
					// nothing is tried again if it recurs.
					if(!filters.Contains(filter))
					{
						IEnumerable<SuperObjectInfo> matchedObjects = null;

						if(!isExactlyMatched)
                            matchedObjects = objects.Where(item => item.MultipartName.ToLower().Contains(filter.ToLower()));
						else
							matchedObjects = objects.Where(item => item.MultipartName.Contains(filter));


						// Matching is a substring test on MultipartName, so one filter can return
						// many objects, all of which are added below.
						if(matchedObjects.Count() > 0)
							filters.Add(filter);

                        foreach (SuperObjectInfo item in matchedObjects)
                        {
							// если мы нашли по полному фильтру или по подстроке которая может быть больше фильтра
							// так как неясно схема или таблица аббревиатурой дополняется - то ищем по этому фильтру
							// окажется равным полному имени - соответственно 
							// все поля заполнены - отмечаем этот результт как найденный в "не половинчатом контексте"
                            DbObjectSearchResult resultItem = new DbObjectSearchResult(origMatchedString, Identifiers, connection, defaults);
							resultItem.SuperInfoObject = item;

                            resultItem.ServerName = item.Server;
                            resultItem.DatabaseName = item.Database;
                            resultItem.SchemaName = item.Schema;
                            resultItem.ObjectName = item.Object;
                            resultItem.ObjectType = item.Type;
                            resultItem.Identifier= item.Identifier;
							resultItem.ExactMatchFilter = filter;
                            resultItem.URN = item.Urn;

                            // Exact when the last case-insensitive occurrence of the filter ends
                            // MultipartName and the filter is not shorter than the object's
                            // Identifier. For a MultipartName like "srv/db/dbo/T" and filter
                            // "dbo/T", 12 - 7 = 5 equals the filter length.
                            resultItem.IsExactlyMatched= item.MultipartName.Length - item.MultipartName.ToLower().LastIndexOf(filter.ToLower()) == filter.Length && !(filter.Length < resultItem.Identifier.Length);

                            res.Add(resultItem);
                        }
					}                    
					
					start -= 1;
				}
			}
            	
			
			return res;
		}

		public static bool FindMatchingToken(TextDocument textDocument, JumpDirection dir)
		{
			if(textDocument == null)
				return false;

			TextSelection oSel = textDocument.Selection;

			EditPoint ptCursor = textDocument.CreateEditPoint(oSel.BottomPoint);

			Regex oRxFind = new Regex(RegexSqlCommon.GetStartStopKeywordPattern());

			EditPoint ptSearchStart = textDocument.CreateEditPoint(textDocument.StartPoint);
			EditPoint ptSearchEnd = textDocument.CreateEditPoint(textDocument.EndPoint);

			string sSearchingText = "";

			// Reads the whole document, so token matching always sees the complete text.
			sSearchingText = ptCursor.GetLines(ptSearchStart.Line, ptSearchEnd.Line + 1).Replace("\t", " ");

			// Holds one entry per character plus one for the end, so the end index of a match can
			// also be mapped back.
			List<int> offsetMap = Enumerable.Range(0, sSearchingText.Length + 1).ToList();

			Regex oRxDel = new Regex(@"\b(delete)\b(?!\s+(?:from|\())", RegexOptions.IgnoreCase);
			// A bare DELETE becomes "delete from", so it matches the same keyword patterns as
			// DELETE FROM; the map keeps original positions.
			sSearchingText = ReplaceWithOffsetMap(oRxDel, sSearchingText, "delete from", offsetMap);

			Regex oAddSpacesBeforeSemicol = new Regex(@"(?<cmloc>\w);", RegexOptions.IgnoreCase);
			// Inserts a space between a word character and a semicolon.
			sSearchingText = ReplaceWithOffsetMap(oAddSpacesBeforeSemicol, sSearchingText, "$1 ;", offsetMap);

			Regex oRxNormalize3 = new Regex(NormalizePattern3, RegexOptions.IgnoreCase);
			sSearchingText = oRxNormalize3.Replace(sSearchingText, NormalizeReplacement3);

			Regex oRxNormalize4 = new Regex(NormalizePattern4, RegexOptions.IgnoreCase);
			sSearchingText = oRxNormalize4.Replace(sSearchingText, NormalizeReplacement4);

			Regex oRxNormalize5 = new Regex(NormalizePattern5, RegexOptions.IgnoreCase);
			sSearchingText = oRxNormalize5.Replace(sSearchingText, NormalizeReplacement5);

			MatchCollection matches = oRxFind.Matches(sSearchingText);
			int StartStopGroup = oRxFind.GroupNumberFromName("StartStop");

			int iCurrent = 0;
			int iUpper = matches.Count - 1;
			// Bisects the matches for one whose span contains the cursor, counting the end as
			// inclusive. If the cursor is before the first match the loop stops at 0; otherwise it
			// stops where the range closes.
			int iCursorOffset = ptCursor.AbsoluteCharOffset;
			int iStartOffset = ptSearchStart.AbsoluteCharOffset;

			//ищем токен под курсором
			while(iCurrent < iUpper)
			{
				if(iCursorOffset - 1 >= offsetMap[matches[iCurrent].Index] + iStartOffset && iCursorOffset - 1 <= offsetMap[matches[iCurrent].Index + matches[iCurrent].Length] + iStartOffset)
					break;

				int iPrevious = iCurrent;
				if(offsetMap[matches[iCurrent].Index] + iStartOffset >= iCursorOffset - 1)
				{
					if(iCurrent == 0)
						break;
					iCurrent -= (int)Math.Floor((iUpper - iCurrent) / 2d);
					iUpper = iPrevious;
					iCurrent -= iPrevious == iCurrent ? 1 : 0;
					if(iCurrent < 0)
						iCurrent = 0;
				}
				else
				{
					iCurrent += (int)Math.Floor((iUpper - iCurrent) / 2d);
					iCurrent += iPrevious == iCurrent ? 1 : 0;
				}
			}

			bool bSearchUp = false;

			switch(dir)
			{
				case JumpDirection.Up:
					bSearchUp = true;
					break;
				case JumpDirection.Down:
					bSearchUp = false;
					break;
				case JumpDirection.AutoDetect:
					// For AutoDetect the search goes down only when the token under the
					// cursor is an opening token. Any other token, or no token, searches up.
					bSearchUp = iCurrent >= matches.Count
						|| matches[iCurrent].Captures.Count != 1
						|| matches[iCurrent].Captures[0].Value.ToUpper() != OpeningToken;
					break;
			}

			// Searching up starts at depth 1, and an opening token brings it to 0. Searching down
			// starts at -1, and a closing token brings it to 0. Nested pairs cancel along the way,
			// and the token under the cursor is skipped because the index moves before it is
			// tested.
			int iDepth = bSearchUp ? 1 : -1;
			int iStep = bSearchUp ? -1 : 1;

			while(iDepth != 0 && iCurrent + iStep >= 0 && iCurrent + iStep < matches.Count)
			{
				iCurrent += iStep;

				// Matches without exactly one capture do not change the depth.
				if(matches[iCurrent].Captures.Count != 1)
					continue;

				string sToken = matches[iCurrent].Captures[0].Value.ToUpper();

				if(sToken == OpeningToken || sToken == AlternateOpeningToken)
					iDepth--;

				if(sToken == ClosingToken)
					iDepth++;
			}

			// Reaching either end of the document unbalanced returns false and leaves the
			// selection unchanged.
			if(iDepth != 0)
				return false;

			// Maps the partner token back through offsetMap and selects it; the second call
			// extends the selection to the token's end.
			oSel.MoveToAbsoluteOffset(ptSearchStart.AbsoluteCharOffset + offsetMap[matches[iCurrent].Index], false);
			oSel.MoveToAbsoluteOffset(ptSearchStart.AbsoluteCharOffset + offsetMap[matches[iCurrent].Index + matches[iCurrent].Length], true);

			return true;
		}

		// Replaces every match and keeps, for each character of the result, its offset in the
		// original text, so positions found in the result can be mapped back.
		private static string ReplaceWithOffsetMap(Regex rx, string sText, string sReplacement, List<int> offsetMap)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			List<int> newMap = new List<int>();
			int iLast = 0;
			foreach(Match m in rx.Matches(sText))
			{
				for(int i = iLast; i < m.Index; i++) { sb.Append(sText[i]); newMap.Add(offsetMap[i]); }
				string sPart = m.Result(sReplacement);
				// Each replacement character maps to the matched character at the same position,
				// clamped to the last one. In "delete" → "delete from", the extra " from"
				// characters all map to the final 'e'.
				for(int i = 0; i < sPart.Length; i++) { sb.Append(sPart[i]); newMap.Add(offsetMap[m.Index + Math.Min(i, m.Length - 1)]); }
				iLast = m.Index + m.Length;
			}
			// Runs up to Length inclusive to carry the end entry of the map along.
			for(int i = iLast; i <= sText.Length; i++) { if(i < sText.Length) sb.Append(sText[i]); newMap.Add(offsetMap[i]); }
			// The caller's list is changed in place, so one map can be threaded through several
			// calls in a row.
			offsetMap.Clear();
			offsetMap.AddRange(newMap);
			return sb.ToString();
		}
	}
}
