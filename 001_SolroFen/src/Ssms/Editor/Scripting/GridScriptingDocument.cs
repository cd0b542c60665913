using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using SolroFen.Features.GridScripting;

// Disable XML comment warnings
#pragma warning disable 1591

namespace SolroFen.Ssms.Editor.Scripting
{
	/// <summary>
	/// Represents an SQL scripting document - a set of (contiguous) grid blocks obtained from the result grid.
	/// </summary>
	public class GridScriptingDocument
	{
		/// <summary>
		/// Row or column number shared by every block in this document's group.
		/// </summary>
		public int Index { get; private set; }
		public int AncestorBlockIndex { get; private set; }
		public GridBlock[] Blocks { get; private set; }

		private GridScriptingDocument(int index, int ancestorBlockIndex, GridBlock[] blocks)
		{
			Index = index;
			AncestorBlockIndex = ancestorBlockIndex;
			Blocks = blocks;
		}

		/// <summary>
		/// Fabricates all the documents from the given enumeration of grid blocks.
		/// Note: Can only be invoked for ScriptingGranularity.Row and ScriptingGranularity.Column. 
		/// </summary>
		public static IEnumerable<GridScriptingDocument> FabricateDocuments(IEnumerable<GridBlock> blocks, ScriptingGranularity granularity)
		{
			Debug.Assert(granularity == ScriptingGranularity.Row || granularity == ScriptingGranularity.Column);

			var withIndices = blocks.Select((e, i) => new { Block = (GridBlock)e, Index = i }).ToArray();

			var mainBlockIndex = 0; //First block is always the parent

			// Indexing the array throws on empty input, so at least one block is required.
			var mainBlock = withIndices[mainBlockIndex].Block;

			// Empty blocks are dropped before grouping, and groups keep the blocks' input order.
			var docGroups = withIndices
				.Where(it => it.Block.IsNonEmpty)
				.Select(it => it.Block)
				.GroupBy(it => granularity == ScriptingGranularity.Row ? it.FirstCell.Row : it.FirstCell.Column)
				.ToArray()
			;

			foreach(var docGroup in docGroups)
			{
				var docBlocks = docGroup.ToArray();

				for(int i = 0; i < docBlocks.Length; i++)
				{
					GridBlock block = docBlocks[i];

					int ancenstorBlockIndex;

					if(block.Grid == mainBlock.Grid)
					{
						// On the main block's grid the ancestor is the block's position inside its
						// group, e.g. the third block of a row group gets 2.
						ancenstorBlockIndex = i;
					}
					else
					{
						//Re-base the ancestor as the main block
						ancenstorBlockIndex = 0;
					}

					// One document is yielded per block in the group, not per group, so a group of
					// n blocks yields n documents that share the same Key and the same docBlocks
					// array.
					GridScriptingDocument doc = new GridScriptingDocument((int)docGroup.Key, ancenstorBlockIndex, docBlocks);

					yield return doc;
				}
			}
		}
	}
}
