/*
 * Turns a sequence of grid blocks into scripting documents, after dropping blocks that are not
 * non-empty. The granularity decides the split: one document holding every remaining block, one
 * per block, or one per row of each block. Each document carries its own running index and the
 * position of its source block in the original input. Results are produced lazily as the caller
 * enumerates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.GridScripting {
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
    public class GridScriptingDocument {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private GridScriptingDocument(int index, int ancestorBlockIndex, GridBlock[] blocks) {
            Index = index;
            AncestorBlockIndex = ancestorBlockIndex;
            Blocks = blocks;
        }

        public int Index { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        /// <summary>
        /// Position of the source block in the unfiltered input; for Entire it is the first
        /// non-empty block's position.
        /// </summary>
        public int AncestorBlockIndex { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public GridBlock[] Blocks { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<GridScriptingDocument> FabricateDocuments(IEnumerable<GridBlock> blocks, ScriptingGranularity granularity) {
            // Indexes are taken before filtering, so input [empty, A, B] gives A index 1 and B
            // index 2.
            var nonEmptyBlocks = blocks.Select((it, index) => new {Block = it, Index = index}).Where(it => it.Block.IsNonEmpty).ToArray();

            if (!nonEmptyBlocks.Any()) {
                yield break;
            }

            // A granularity outside these three cases yields no documents.
            switch (granularity) {
                case ScriptingGranularity.Entire:
                    yield return new GridScriptingDocument(0, nonEmptyBlocks.First().Index, nonEmptyBlocks.Select(it => it.Block).ToArray());

                    break;
                case ScriptingGranularity.Block:
                    for (var sessionBlockIndex = 0; sessionBlockIndex < nonEmptyBlocks.Length; ++sessionBlockIndex) {
                        var entry = nonEmptyBlocks[sessionBlockIndex];
                        // Index counts only non-empty blocks: for [empty, A], A gets Index 0 but
                        // AncestorBlockIndex 1.
                        yield return new GridScriptingDocument(sessionBlockIndex, entry.Index, new[] {entry.Block});
                    }

                    break;
                case ScriptingGranularity.Row:
                    var documentIndex = 0;
                    foreach (var entry in nonEmptyBlocks) {
                        var entryIndex = entry.Index;
                        var entryBlock = entry.Block;
                        // Rows are inclusive, so a block spanning rows 3 to 5 yields three
                        // single-row documents over the same columns; documentIndex keeps counting
                        // across blocks.
                        for (var row = entryBlock.FirstCell.Row; row <= entryBlock.LastCell.Row; ++row) {
                            yield return new GridScriptingDocument(documentIndex++, entryIndex, new[] {new GridBlock(entryBlock.Grid, row, entryBlock.FirstCell.Column, 1, entryBlock.Columns)});
                        }
                    }

                    break;
            }
        }
    }
}
