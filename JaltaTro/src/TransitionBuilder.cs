/*
 * Blends each tile of a grid with its eight neighbours so that edges between tile types fade into
 * one another. For every tile, buildTransitions asks each neighbour's TileType for its transition
 * over the centre tile's type. It picks a random alpha gradient from that transition, orients it
 * toward that neighbour, and overlays the neighbour's picture onto a clone of the centre picture
 * through that mask. The four edge masks share a running per-pixel maximum, while each corner mask
 * is built from two gradients. All blended pictures are collected first and written back to the
 * tiles only at the end.
 */
using System;
using System.Linq;

namespace JaltaTro
{
    class TransitionBuilder
    {
        /// <summary>
        /// Replaces every tile's pic with a blended version. tiles is indexed [x, y], with
        /// dimension 0 as width and dimension 1 as height, and every tileTypeID must be a valid
        /// index into tileTypes. Calling it again blends the already blended pictures once more,
        /// since it reads tiles[..].pic as its input.
        /// </summary>
        public static void buildTransitions(Tile[,] tiles, TileType[] tileTypes)
        {
            // Edge slots run top, right, bottom, left, and transDiag runs top-right, bottom-right,
            // bottom-left, top-left. Both arrays are reused for every tile, and every slot is
            // reassigned on each pass, so nothing carries over from the previous tile.
            TileType.Transition[] trans = new TileType.Transition[4];
            TileType.Transition[] transDiag = new TileType.Transition[4];

            // combined transition results:
            byte[,] resTrans = new byte[Constants.TILE_PIXELS_H, Constants.TILE_PIXELS_V];
            // resTrans accumulates the highest edge-gradient value applied so far to the current
            // tile; resTransDual is the mask handed to overlayWith for one neighbour at a time.
            byte[,] resTransDual = new byte[Constants.TILE_PIXELS_H, Constants.TILE_PIXELS_V];

            // the edited tiles:
            GAPIimage[,] newTiles = new GAPIimage[tiles.GetLength(0), tiles.GetLength(1)];

            // iterate all tiles, fetch transitions per tile, overlap, save per tile
            for (int ay = 0; ay < tiles.GetLength(1); ay++)
            {
                for (int ax = 0; ax < tiles.GetLength(0); ax++)
                {
                    TileType centerTile = tileTypes[tiles[ax, ay].tileTypeID];

                    // get all eight neighbour transitions:
                    #region get neighbor transitions
                    if (validCoord(tiles, ax, ay - 1))
                    {
                    // y grows downward here, so ay - 1 is the top neighbour. An out-of-grid
                    // neighbour gets null, and a null from getTransitionOver is handled the same
                    // way: that side is skipped below.
                    trans[0] = tileTypes[tiles[ax, ay - 1].tileTypeID].getTransitionOver(centerTile);
                    }
                    else 
                    {
                        trans[0] = null;
                    }
                    if (validCoord(tiles, ax + 1, ay))
                    {
                        trans[1] = tileTypes[tiles[ax + 1, ay].tileTypeID].getTransitionOver(centerTile);
                    }
                    else
                    {
                        trans[1] = null;
                    }
                    if (validCoord(tiles, ax, ay + 1))
                    {
                        trans[2] = tileTypes[tiles[ax, ay + 1].tileTypeID].getTransitionOver(centerTile);
                    }
                    else
                    {
                        trans[2] = null;
                    }
                    if (validCoord(tiles, ax - 1, ay))
                    {
                        trans[3] = tileTypes[tiles[ax - 1, ay].tileTypeID].getTransitionOver(centerTile);
                    }
                    else
                    {
                        trans[3] = null;
                    }
                    if (validCoord(tiles, ax + 1, ay - 1))
                    {
                        // Diagonal neighbours, clockwise from top-right.
                        transDiag[0] = tileTypes[tiles[ax + 1, ay - 1].tileTypeID].getTransitionOver(centerTile);
                    }
                    else
                    {
                        transDiag[0] = null;
                    }
                    if (validCoord(tiles, ax + 1, ay + 1))
                    {
                        transDiag[1] = tileTypes[tiles[ax + 1, ay + 1].tileTypeID].getTransitionOver(centerTile);
                    }
                    else
                    {
                        transDiag[1] = null;
                    }
                    if (validCoord(tiles, ax - 1, ay + 1))
                    {
                        transDiag[2] = tileTypes[tiles[ax - 1, ay + 1].tileTypeID].getTransitionOver(centerTile);
                    }
                    else
                    {
                        transDiag[2] = null;
                    }
                    if (validCoord(tiles, ax - 1, ay - 1))
                    {
                        transDiag[3] = tileTypes[tiles[ax - 1, ay - 1].tileTypeID].getTransitionOver(centerTile);
                    }
                    else
                    {
                        transDiag[3] = null;
                    }
                    #endregion

                    // The clone keeps the tile's original pic intact for the neighbours processed
                    // later, which read it as their overlay source.
                    GAPIimage newTile = tiles[ax, ay].pic.clone();

                    // overlap top transition
                    if (trans[0] == null)
                    {
                        // resTrans must be cleared here because it still holds the previous tile's
                        // maxima, and the later edges compare against it.
                        for (int i = 0; i < Constants.TILE_PIXELS_V; i++)
                        {
                            for (int k = 0; k < Constants.TILE_PIXELS_V; k++)
                            {
                                resTrans[k, i] = 0;
                            }
                        }
                    }
                    else
                    {
                        // Picks one of the transition's gradients at random, so an empty
                        // OverlapGradients leaves nothing to pick; identical neighbour pairs
                        // elsewhere in the grid can get different gradients.
                        byte[,] overlap = trans[0].OverlapGradients[Constants.randomizer.Next(trans[0].OverlapGradients.Length)];
                        for (int i = 0; i < Constants.TILE_PIXELS_V; i++)
                        {
                            for (int k = 0; k < Constants.TILE_PIXELS_V; k++)
                            {
                                // Row i of the mask reads row V - 1 - i of the gradient, which
                                // flips it vertically so the gradient's last row lies along the
                                // tile's top edge. This overwrites resTrans, which then serves as
                                // the starting maximum for the other edges.
                                resTrans[k, i] = overlap[k, Constants.TILE_PIXELS_V - i - 1];
                            }
                        }
                        // The top neighbour's pic is still unblended at this point, because
                        // write-back happens only after the whole loop.
                        newTile.overlayWith(tiles[ax, ay - 1].pic, resTrans);
                    }

                    // overlap bottom transition
                    if (trans[2] != null)
                    {
                        // The bottom neighbour uses the gradient unflipped, as stored.
                        byte[,] overlap = trans[2].OverlapGradients[Constants.randomizer.Next(trans[2].OverlapGradients.Length)];
                        byte curVal = 0;
                        for (int y = 0; y < Constants.TILE_PIXELS_V; y++)
                        {
                            for (int x = 0; x < Constants.TILE_PIXELS_V; x++)
                            {
                                curVal = overlap[x, y];
                                // A pixel is recorded and blended only where this gradient beats
                                // the running maximum; elsewhere the mask is 0, so each pixel
                                // takes the edge with the strongest value. Example: top gives 90
                                // at a pixel and bottom gives 40, so bottom's mask is 0 there; if
                                // bottom gave 120 instead, resTrans and the mask would both become
                                // 120.
                                if (curVal > resTrans[x, y])
                                {
                                    resTrans[x, y] = curVal;
                                    resTransDual[x, y] = curVal;
                                }
                                else
                                {
                                    resTransDual[x, y] = 0;
                                }
                            }
                        }
                        newTile.overlayWith(tiles[ax, ay + 1].pic, resTransDual);
                    }

                    // overlap right transition
                    if (trans[1] != null)
                    {
                        byte[,] overlap = trans[1].OverlapGradients[Constants.randomizer.Next(trans[1].OverlapGradients.Length)];
                        byte curVal = 0;
                        for (int y = 0; y < Constants.TILE_PIXELS_V; y++)
                        {
                            for (int x = 0; x < Constants.TILE_PIXELS_V; x++)
                            {
                                // overlap[y, x] transposes the gradient, turning the bottom-edge
                                // orientation into the right-edge one.
                                curVal = overlap[y, x];
                                if (curVal > resTrans[x, y])
                                {
                                    resTrans[x, y] = curVal;
                                    resTransDual[x, y] = curVal;
                                }
                                else
                                {
                                    resTransDual[x, y] = 0;
                                }
                            }
                        }
                        newTile.overlayWith(tiles[ax + 1, ay].pic, resTransDual);
                    }

                    // overlap left transition
                    if (trans[3] != null)
                    {
                        byte[,] overlap = trans[3].OverlapGradients[Constants.randomizer.Next(trans[3].OverlapGradients.Length)];
                        byte curVal = 0;
                        for (int y = 0; y < Constants.TILE_PIXELS_V; y++)
                        {
                            for (int x = 0; x < Constants.TILE_PIXELS_V; x++)
                            {
                                // Transposed and mirrored horizontally, because column x reads V -
                                // 1 - x, so the gradient lies along the left edge.
                                curVal = overlap[y, Constants.TILE_PIXELS_V - x - 1];
                                if (curVal > resTrans[x, y])
                                {
                                    resTrans[x, y] = curVal;
                                    resTransDual[x, y] = curVal;
                                }
                                else
                                {
                                    resTransDual[x, y] = 0;
                                }
                            }
                        }
                        newTile.overlayWith(tiles[ax - 1, ay].pic, resTransDual);
                    }

                    // overlap top-right transition
                    if (transDiag[0] != null)
                    {
                        // Two gradients of the diagonal transition are drawn independently and may
                        // be the same one. One is oriented as for the top edge and one as for the
                        // right edge, and the per-pixel minimum keeps only where both are strong.
                        // Example: values 200 and 60 at a pixel give 60.
                        byte[,] overlapTransition0 = transDiag[0].OverlapGradients[Constants.randomizer.Next(transDiag[0].OverlapGradients.Length)];
                        byte[,] overlapTransition1 = transDiag[0].OverlapGradients[Constants.randomizer.Next(transDiag[0].OverlapGradients.Length)];
                        byte val0, val1;
                        for (int y = 0; y < Constants.TILE_PIXELS_V; y++)
                        {
                            for (int x = 0; x < Constants.TILE_PIXELS_V; x++)
                            {
                                    val0 = overlapTransition0[x, Constants.TILE_PIXELS_V - y - 1];
                                    val1 = overlapTransition1[y, x];
                                    // Corner masks neither read nor update resTrans, so they are
                                    // not limited by the edge overlays already applied.
                                    resTransDual[x, y] = (byte)System.Math.Min(val0, val1);
                            }
                        }
                        // Corner overlays run after all four edges, so they land on a picture that
                        // already carries the edge blends.
                        newTile.overlayWith(tiles[ax + 1, ay - 1].pic, resTransDual);
                    }

                    // overlap bottom-right transition
                    if (transDiag[1] != null)
                    {
                        // Combines the bottom orientation with the right orientation.
                        byte[,] overlapTransition0 = transDiag[1].OverlapGradients[Constants.randomizer.Next(transDiag[1].OverlapGradients.Length)];
                        byte[,] overlapTransition1 = transDiag[1].OverlapGradients[Constants.randomizer.Next(transDiag[1].OverlapGradients.Length)];
                        byte val0, val1;
                        for (int y = 0; y < Constants.TILE_PIXELS_V; y++)
                        {
                            for (int x = 0; x < Constants.TILE_PIXELS_V; x++)
                            {
                                    val0 = overlapTransition0[x, y];
                                    val1 = overlapTransition1[y, x];
                                    resTransDual[x, y] = (byte)System.Math.Min(val0, val1);
                            }
                        }
                        newTile.overlayWith(tiles[ax + 1, ay + 1].pic, resTransDual);
                    }

                    // overlap bottom-left transition
                    if (transDiag[2] != null)
                    {
                        // Combines the bottom orientation with the left orientation, mirrored here
                        // using TILE_PIXELS_H.
                        byte[,] overlapTransition0 = transDiag[2].OverlapGradients[Constants.randomizer.Next(transDiag[2].OverlapGradients.Length)];
                        byte[,] overlapTransition1 = transDiag[2].OverlapGradients[Constants.randomizer.Next(transDiag[2].OverlapGradients.Length)];
                        byte val0, val1;
                        for (int y = 0; y < Constants.TILE_PIXELS_V; y++)
                        {
                            for (int x = 0; x < Constants.TILE_PIXELS_V; x++)
                            {
                                    val0 = overlapTransition0[x, y];
                                    val1 = overlapTransition1[y, Constants.TILE_PIXELS_H - x - 1];
                                    resTransDual[x, y] = (byte)System.Math.Min(val0, val1);
                            }
                        }
                        newTile.overlayWith(tiles[ax - 1, ay + 1].pic, resTransDual);
                    }

                    // overlap top-left transition
                    if (transDiag[3] != null)
                    {
                        byte[,] overlapTransition0 = transDiag[3].OverlapGradients[Constants.randomizer.Next(transDiag[3].OverlapGradients.Length)];
                        byte[,] overlapTransition1 = transDiag[3].OverlapGradients[Constants.randomizer.Next(transDiag[3].OverlapGradients.Length)];
                        byte val0, val1;
                        for (int y = 0; y < Constants.TILE_PIXELS_V; y++)
                        {
                            for (int x = 0; x < Constants.TILE_PIXELS_V; x++)
                            {
                                    val0 = overlapTransition0[x, Constants.TILE_PIXELS_V - y - 1];
                                    val1 = overlapTransition1[y, Constants.TILE_PIXELS_H - x - 1];
                                    resTransDual[x, y] = (byte)System.Math.Min(val0, val1);
                            }
                        }
                        newTile.overlayWith(tiles[ax - 1, ay - 1].pic, resTransDual);
                    }

                    // The picture is stored aside rather than in tiles, so later tiles still read
                    // unblended neighbour pictures.
                    newTiles[ax, ay] = newTile;
                }
            }
            // emplace overlaid tiles in tiles
            for (int ay = 0; ay < tiles.GetLength(1); ay++)
            {
                for (int ax = 0; ax < tiles.GetLength(0); ax++)
                {
                    tiles[ax, ay].pic = newTiles[ax, ay];
                }
            }
        }

        /// <summary>
        /// Returns true when (x, y) lies inside the grid, checking x against dimension 0 and y
        /// against dimension 1 to match tiles[x, y].
        /// </summary>
        private static bool validCoord(Tile[,] tiles, int x, int y)
        {
            return x >= 0 && y >= 0 && x < tiles.GetLength(0) && y < tiles.GetLength(1);
        }
    }
}
