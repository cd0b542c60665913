/*
 * Holds one search hit in a grid: the cell, its searched text and the regex match, set once by the
 * constructor and read-only outside.
 */
namespace SolroFen.Ssms.Editor.Search
{
    using System.Text.RegularExpressions;

     public class GridSearchFinding
     {
          public GridCell Cell { get; private set; }
          public string Value { get; private set; }

          public Match Match { get; private set; }

          /// <summary>
          /// No argument is checked, so a null cell, value or match is stored as given.
          /// </summary>
          public GridSearchFinding(GridCell cell, string value, Match match)
          {
               Cell = cell;
               Value = value;
               Match = match;
          }
     }
}
