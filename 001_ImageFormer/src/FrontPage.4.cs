/*
 * Builds a new elevation tile from two or four existing reference tiles and writes it as a text
 * grid with an ncols, nrows, xllcorner, yllcorner, cellsize and NODATA_value header. The
 * create-button handler first picks a layout from which reference-tile name boxes are filled. It
 * then calls one of three construct methods. Each construct method runs its matching check method,
 * which parses the centre and tile size, opens the reference tiles and reads their headers. It
 * then copies the overlapping blocks of cells into a new Matrix in the z field and passes it to
 * writeNewSRTMFile. The geometry values and the readers travel back to the handler through ref
 * parameters, so the handler can close every reader that was opened, whatever the outcome.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DrabeNo;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Windows.Forms.VisualStyles;
using System.Net.Http.Json;

namespace ImageFormer
{
    public partial class FrontPage : System.Windows.Forms.Form
    {
        /// <summary>
        /// Checks the four-tile case and fills the caller's ref outputs: pitch, rows, columns, tile
        /// size, lower-left corner and the bottom-left tile's origin and no-data value. The
        /// bottom-left tile is opened first because its header sets the origin of the 2 × 2 block.
        /// The other three tiles are opened only after the new tile is known to fit inside that
        /// block. Any failure shows one message and returns false, and readers further along the
        /// chain stay null. The readers that were opened go back by ref, and the construct method
        /// reads data lines from them.
        /// </summary>
        private bool check4TileInputsForConsistency(ref double lowerLeftLongitude, ref double lowerLeftLatitude, ref double tileSize,
            ref double pitch, ref int noData, ref int nrows, ref int ncols, ref double xstart, ref double ystart, ref StreamReader srtl, 
            ref StreamReader srll, ref StreamReader srtr, ref StreamReader srlr, ref StreamWriter sw)
        {
            bool goodData = true;
            double parsedLongitude = 0.0;
            double parsedLatitude = 0.0;
            double tileSizeOffset = 5.0;
            // Slot order across these arrays: 0 bottom-left, 1 top-left, 2 top-right, 3
            // bottom-right. The position-check helpers receive the arrays in this layout.
            double[] contriXstart = new double[4];
            double[] contriYstart = new double[4];
            double[] contriPitch = new double[4];
            int[] noDataArray = new int[4];
            int[] ncolsArray = new int[4];
            int[] nrowsArray = new int[4];
            if (string.IsNullOrWhiteSpace(textBoxNewTileCentreLatitude.Text) ||
                    string.IsNullOrWhiteSpace(textBoxNewTileCentreLongitude.Text) ||
                    string.IsNullOrWhiteSpace(comboBoxTileSize.Text))
            {
                MessageBox.Show("Centre latitude or longitude or tile size not provided.");
                goodData = false;
            }
            else
            {
                parsedLatitude = Convert.ToDouble(textBoxNewTileCentreLatitude.Text.Trim());
                parsedLongitude = Convert.ToDouble(textBoxNewTileCentreLongitude.Text.Trim());
                // Any text other than exactly "5Deg" after trimming selects the 30-degree
                // settings. Rows, columns and pitch are fixed here, not taken from the reference
                // headers, so each reference line must hold at least ncols values and each file at
                // least nrows data lines.
                if (comboBoxTileSize.Text.Trim() == "5Deg")
                {
                    tileSizeOffset = 5.0;
                    nrows = 6000;
                    ncols = 6000;
                    // 6000 cells × 0.000833333333333 ≈ 5 degrees, so pitch times the column count
                    // matches the tile size.
                    pitch= 0.000833333333333;
                }
                else
                {
                    tileSizeOffset = 30.0;
                    nrows = 36023;
                    ncols = 36023;
                    pitch = 0.0008333333351199;
                }
                // Example: a 5-degree tile centred at latitude 52.5, longitude -2.5 gives lower
                // left (-5, 50) and upper right (0, 55).
                lowerLeftLongitude = parsedLongitude - tileSizeOffset / 2.0;
                lowerLeftLatitude = parsedLatitude - tileSizeOffset / 2.0;
                double upperRightLongitude = parsedLongitude + tileSizeOffset / 2.0;
                double upperRightLatitude = parsedLatitude + tileSizeOffset / 2.0;
                //Check to see if there is a reference tile to the bottom left
                string filename = textBoxTileBottomLeft.Text.Trim();
                // tileSize is set before any file test, so the caller gets it even when the check
                // later fails.
                tileSize = tileSizeOffset;
                if(File.Exists(filename))
                {
                    srll = new StreamReader(filename);
                    if(srll != null)
                    {
                        // The construct method reads data lines from this same reader right after
                        // this check. Where the header read leaves the reader therefore decides
                        // where the data starts.
                        readSRTMFileHeader(srll, ref ncolsArray[0], ref nrowsArray[0], ref contriXstart[0], ref contriYstart[0], ref contriPitch[0], ref noDataArray[0]);
                        // The bottom-left tile's corner is the origin of the 2 × 2 block. The
                        // construct method measures the new tile's row and column offsets from
                        // xstart and ystart.
                        xstart = contriXstart[0];
                        ystart = contriYstart[0];
                        noData = noDataArray[0];
                        // The block spans twice the tile size from the origin. With origin (-10,
                        // 45) and 5-degree tiles it covers -10..0 and 45..55. The example tile
                        // (-5..0, 50..55) passes because equal edges are allowed, while a
                        // lower-left longitude of -11 fails.
                        if(lowerLeftLongitude < xstart || lowerLeftLatitude < ystart ||
                            upperRightLongitude > (xstart + 2.0 * tileSizeOffset) || upperRightLatitude > (ystart + 2.0 * tileSizeOffset))
                        {
                            MessageBox.Show("Intended tile outside the reference tiles.");
                            goodData = false;
                        }
                        else
                        {
                            // The remaining tiles are opened in the order top-left, top-right,
                            // bottom-right. The first missing one stops the chain.
                            filename = textBoxTileTopLeft.Text.Trim();
                            if (File.Exists(filename))
                            {
                                srtl = new StreamReader(filename);
                                if (srtl != null)
                                {
                                    readSRTMFileHeader(srtl, ref ncolsArray[1], ref nrowsArray[1], ref contriXstart[1], ref contriYstart[1], ref contriPitch[1], ref noDataArray[1]);
                                    filename = textBoxTileTopRight.Text.Trim();
                                    if (File.Exists(filename))
                                    {
                                        srtr = new StreamReader(filename);
                                        if (srtr != null)
                                        {
                                            readSRTMFileHeader(srtr, ref ncolsArray[2], ref nrowsArray[2], ref contriXstart[2], ref contriYstart[2], ref contriPitch[2], ref noDataArray[2]);
                                            filename = textBoxTileBottomRight.Text.Trim();
                                            if (File.Exists(filename))
                                            {
                                                srlr = new StreamReader(filename);
                                                if (srlr != null)
                                                {
                                                    readSRTMFileHeader(srlr, ref ncolsArray[3], ref nrowsArray[3], ref contriXstart[3], ref contriYstart[3], ref contriPitch[3], ref noDataArray[3]);
                                                    // Only the corner arrays, in slot order, and the
                                                    // tile size are handed to the position check. A
                                                    // false result is reported as a position mismatch.
                                                    if(!checkFor4FileConsistency(contriXstart, contriYstart,tileSizeOffset))
                                                    {
                                                        MessageBox.Show("There is an inconsistency in the position of the 4 reference tiles.");
                                                        goodData = false;
                                                    }
                                                }
                                                else
                                                {
                                                    MessageBox.Show("Could not open bottom right reference tile.");
                                                    goodData = false;
                                                }
                                            }
                                            else
                                            {
                                                MessageBox.Show("Bottom right reference tile does not exist.");
                                                goodData = false;
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("Could not open top right reference tile.");
                                            goodData = false;
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("Top right reference tile does not exist.");
                                        goodData = false;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Could not open top left reference tile.");
                                    goodData = false;
                                }
                            }
                            else
                            {
                                MessageBox.Show("Top left reference tile does not exist.");
                                goodData = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Could not open bottom left reference tile file.");
                        goodData = false;
                    }
                }
                else
                {
                    MessageBox.Show("Bottom left reference tile not provided or doesn't exist.");
                    goodData = false;
                }
            }
            return goodData;
        }

        /// <summary>
        /// Checks the two-tile case in which the tiles are stacked, bottom-left below top-left.
        /// Only the centre latitude is parsed. The longitude comes from the bottom-left tile, so
        /// the new tile lies in that tile's column. Outputs and failure handling match the
        /// four-tile check.
        /// </summary>
        private bool check2TileInputsForConsistencyLatitude(ref double lowerLeftLongitude, ref double lowerLeftLatitude, ref double tileSize,
            ref double pitch, ref int noData, ref int nrows, ref int ncols, ref double xstart, ref double ystart, ref StreamReader srll, 
            ref StreamReader srtl, ref StreamWriter sw)
        {
            bool goodData = true;
            double parsedLatitude = 0.0;
            double tileSizeOffset = 5.0;
            // The arrays keep the four-slot layout. Bottom-left goes in slot 0 and top-left in
            // slot 1, and slots 2 and 3 stay zero when passed to the position check.
            double[] contriXstart = new double[4];
            double[] contriYstart = new double[4];
            double[] contriPitch = new double[4];
            int[] noDataArray = new int[4];
            int[] ncolsArray = new int[4];
            int[] nrowsArray = new int[4];
            if (string.IsNullOrWhiteSpace(textBoxNewTileCentreLatitude.Text) ||
                    string.IsNullOrWhiteSpace(comboBoxTileSize.Text))
            {
                MessageBox.Show("Centre latitude or tile size not provided.");
                goodData = false;
            }
            else
            {
                parsedLatitude = Convert.ToDouble(textBoxNewTileCentreLatitude.Text.Trim());
                //Tile size 5 Degrees
                if (comboBoxTileSize.Text.Trim() == "5Deg")
                {
                    tileSizeOffset = 5.0;
                    nrows = 6000;
                    ncols = 6000;
                    pitch = 0.000833333333333;
                }
                else //30 Degrees
                {
                    tileSizeOffset = 30.0;
                    nrows = 36023;
                    ncols = 36023;
                    pitch = 0.0008333333351199;
                }
                // Example: centre latitude 47.5 with 5-degree tiles gives latitudes 45 to 50.
                lowerLeftLatitude = parsedLatitude - tileSizeOffset / 2.0;
                double upperRightLatitude = parsedLatitude + tileSizeOffset / 2.0;
                //Check to see if there is a reference tile to the bottom left
                string filename = textBoxTileBottomLeft.Text.Trim();
                tileSize = tileSizeOffset;
                if(File.Exists(filename))
                {
                    srll = new StreamReader(filename);
                    if(srll != null)
                    {
                        readSRTMFileHeader(srll, ref ncolsArray[0], ref nrowsArray[0], ref contriXstart[0], ref contriYstart[0], ref contriPitch[0], ref noDataArray[0]);
                        xstart = contriXstart[0];
                        ystart = contriYstart[0];
                        noData = noDataArray[0];
                        // The new tile's west edge is the reference tile's west edge, so the
                        // centre longitude box plays no part in this layout.
                        lowerLeftLongitude = xstart;
                        // Only latitude is tested. The tile must lie within ystart to ystart plus
                        // twice the tile size, and equal edges pass.
                        if(lowerLeftLatitude < ystart ||
                            upperRightLatitude > (ystart + 2.0 * tileSizeOffset))
                        {
                            MessageBox.Show("Intended tile outside the reference tiles.");
                            goodData = false;
                        }
                        else
                        {
                            filename = textBoxTileTopLeft.Text.Trim();
                            if (File.Exists(filename))
                            {
                                srtl = new StreamReader(filename);
                                if (srtl != null)
                                {
                                    readSRTMFileHeader(srtl, ref ncolsArray[1], ref nrowsArray[1], ref contriXstart[1], ref contriYstart[1], ref contriPitch[1], ref noDataArray[1]);
                                    // The bottom-left and top-left corners sit in slots 0 and 1
                                    // for this latitude position check.
                                    if(!checkFor2FileConsistencyLatitude(contriXstart, contriYstart,tileSizeOffset))
                                    {
                                            MessageBox.Show("There is an inconsistency in the position of the 2 reference tiles.");
                                            goodData = false;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Could not open top left reference tile.");
                                    goodData = false;
                                }
                            }
                            else
                            {
                                MessageBox.Show("Top left reference tile does not exist.");
                                goodData = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Could not open bottom left reference tile file.");
                        goodData = false;
                    }
                }
                else
                {
                    MessageBox.Show("Bottom left reference tile not provided or doesn't exist.");
                    goodData = false;
                }
            }
            return goodData;
        }

        /// <summary>
        /// Checks the two-tile case in which the tiles sit side by side, bottom-left west of
        /// bottom-right. Only the centre longitude is parsed. The latitude comes from the
        /// bottom-left tile, so the new tile lies in that tile's row. Outputs and failure handling
        /// match the four-tile check.
        /// </summary>
        private bool check2TileInputsForConsistencyLongitude(ref double lowerLeftLongitude, ref double lowerLeftLatitude, ref double tileSize,
            ref double pitch, ref int noData, ref int nrows, ref int ncols, ref double xstart, ref double ystart, ref StreamReader srll, 
            ref StreamReader srlr, ref StreamWriter sw)
        {
            bool goodData = true;
            double parsedLongitude = 0.0;
            double tileSizeOffset = 5.0;
            double[] contriXstart = new double[4];
            double[] contriYstart = new double[4];
            double[] contriPitch = new double[4];
            int[] noDataArray = new int[4];
            int[] ncolsArray = new int[4];
            int[] nrowsArray = new int[4];
            if (string.IsNullOrWhiteSpace(textBoxNewTileCentreLongitude.Text) ||
                    string.IsNullOrWhiteSpace(comboBoxTileSize.Text))
            {
                MessageBox.Show("Centre longitude or tile size not provided.");
                goodData = false;
            }
            else
            {
                parsedLongitude = Convert.ToDouble(textBoxNewTileCentreLongitude.Text.Trim());
                //Tile size 5 Degrees
                if (comboBoxTileSize.Text.Trim() == "5Deg")
                {
                    tileSizeOffset = 5.0;
                    nrows = 6000;
                    ncols = 6000;
                    pitch = 0.000833333333333;
                }
                else //30 Degrees
                {
                    tileSizeOffset = 30.0;
                    nrows = 36023;
                    ncols = 36023;
                    pitch = 0.0008333333351199;
                }
                lowerLeftLongitude = parsedLongitude - tileSizeOffset / 2.0;
                double upperRightLongitude = parsedLongitude + tileSizeOffset / 2.0;
                //Check to see if there is a reference tile to the bottom left
                string filename = textBoxTileBottomLeft.Text.Trim();
                tileSize = tileSizeOffset;
                if(File.Exists(filename))
                {
                    srll = new StreamReader(filename);
                    if(srll != null)
                    {
                        readSRTMFileHeader(srll, ref ncolsArray[0], ref nrowsArray[0], ref contriXstart[0], ref contriYstart[0], ref contriPitch[0], ref noDataArray[0]);
                        xstart = contriXstart[0];
                        ystart = contriYstart[0];
                        noData = noDataArray[0];
                        // The new tile's south edge is the reference tile's south edge, so the
                        // centre latitude box is ignored for this layout.
                        lowerLeftLatitude = ystart;
                        // Only longitude is tested. The tile must lie within xstart to xstart plus
                        // twice the tile size.
                        if(lowerLeftLongitude < xstart || 
                            upperRightLongitude > (xstart + 2.0 * tileSizeOffset))
                        {
                            MessageBox.Show("Intended tile outside the reference tiles.");
                            goodData = false;
                        }
                        else
                        {
                            filename = textBoxTileBottomRight.Text.Trim();
                            if (File.Exists(filename))
                            {
                                srlr = new StreamReader(filename);
                                if (srlr != null)
                                {
                                    // The bottom-right header goes in slot 3 to match the
                                    // four-tile layout, leaving slots 1 and 2 zero.
                                    readSRTMFileHeader(srlr, ref ncolsArray[3], ref nrowsArray[3], ref contriXstart[3], ref contriYstart[3], ref contriPitch[3], ref noDataArray[3]);
                                    if(!checkFor2FileConsistencyLongitude(contriXstart, contriYstart,tileSizeOffset))
                                    {
                                        MessageBox.Show("There is an inconsistency in the position of the 4 reference tiles.");
                                        goodData = false;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Could not open bottom right reference tile.");
                                    goodData = false;
                                }
                            }
                            else
                            {
                                MessageBox.Show("Bottom right reference tile does not exist.");
                                goodData = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Could not open bottom left reference tile file.");
                        goodData = false;
                    }
                }
                else
                {
                    MessageBox.Show("Bottom left reference tile not provided or doesn't exist.");
                    goodData = false;
                }
            }
            return goodData;
        }


        /// <summary>
        /// Writes the grid as a text grid: six header lines, then one line per row. If the name or
        /// the directory is blank, it shows a message, writes nothing and returns false.
        /// </summary>
        private bool writeNewSRTMFile(ref Matrix z, double pitch, int noData, double lowerLeftLongitude, double lowerLeftLatitude)
        {
            bool written = false;
            string dirName = textBoxArchiveDirectory.Text.Trim();
            string filename = textBoxTileNameToCreate.Text.Trim();
            if(!string.IsNullOrWhiteSpace(filename) && !string.IsNullOrWhiteSpace(dirName))
            {
                string outPath = dirName;
                // ".txt" is always appended, so a name typed as "tile.txt" yields "tile.txt.txt".
                filename += ".txt";
                // This StreamWriter constructor creates the file or overwrites an existing one
                // with the same name.
                StreamWriter sw = new StreamWriter(Path.Combine(outPath, filename));
                if(sw != null)
                {
                    string bigString = "";
                    bigString = "ncols "+ z.Ncols.ToString();
                    sw.WriteLine(bigString);
                    bigString = "nrows " + z.Nrows.ToString();
                    sw.WriteLine(bigString);
                    // Invariant culture keeps the decimal point as '.' in the header, whatever the
                    // machine's regional settings.
                    bigString = "xllcorner " + lowerLeftLongitude.ToString(CultureInfo.InvariantCulture);
                    sw.WriteLine(bigString);
                    bigString = "yllcorner " + lowerLeftLatitude.ToString(CultureInfo.InvariantCulture);
                    sw.WriteLine(bigString);
                    bigString = "cellsize " + pitch.ToString(CultureInfo.InvariantCulture);
                    sw.WriteLine(bigString);
                    bigString = "NODATA_value " + noData.ToString();
                    sw.WriteLine(bigString);
                    // Rows are written from the highest index down, so row 0, the southern edge,
                    // becomes the last line. This mirrors the construct methods, which put a
                    // file's first data line at the top row.
                    for (int i = z.Nrows - 1; i >= 0; i--)
                    {
                        bigString = "";
                        for (int j = 0; j < z.Ncols; j++)
                        {
                            // The last value on a line gets no trailing space, so each line holds
                            // exactly Ncols space-separated values.
                            if(j == z.Ncols - 1)
                            {
                                bigString += z[i, j].ToString();
                            }
                            else
                            {
                                bigString += z[i, j].ToString() + " ";
                            }
                        }
                        sw.WriteLine(bigString);
                    }
                    sw.Close();
                    written = true;
                }
                else
                {
                    MessageBox.Show("Could not open file to create.");
                }
            }
            else
            {
                MessageBox.Show("A filename to create or and/or an archive directory must be provided.");
            }
            return written;
        }

        /// <summary>
        /// Chooses the layout from which reference name boxes are non-blank. Type 0 is the bottom
        /// pair, read by the longitude constructor. Type 1 is the left pair, read by the latitude
        /// constructor. Type 2 uses all four tiles. Only blankness is tested here; whether the
        /// files exist is checked later.
        /// </summary>
        private bool checkForConstructType(ref int constructType)
        {
            bool goodData = true;
            string filename = textBoxTileTopLeft.Text.Trim();
            string filename2 = textBoxTileTopRight.Text.Trim();
            string filename3 = textBoxTileBottomLeft.Text.Trim();
            string filename4 = textBoxTileBottomRight.Text.Trim();
            // The first branch wins when all four boxes are blank, giving type 0 and false.
            // Filling only top-left and bottom-left skips this branch and gives type 1.
            if(string.IsNullOrWhiteSpace(filename) && string.IsNullOrWhiteSpace(filename2))
            {
                if(!string.IsNullOrWhiteSpace(filename3) && !string.IsNullOrWhiteSpace(filename4))
                {
                    goodData = true;
                }
                else
                {
                    goodData = false;
                }
                constructType = 0;
            }
            else if (string.IsNullOrWhiteSpace(filename2) && string.IsNullOrWhiteSpace(filename4))
            {
                if(!string.IsNullOrWhiteSpace(filename) && !string.IsNullOrWhiteSpace(filename3))
                {
                    goodData = true;
                }
                else
                {
                    goodData = false;
                }
                constructType = 1;
            }
            else
            {
                // Every other combination needs all four names. For example, top-right filled but
                // top-left blank gives type 2 and false.
                if(!string.IsNullOrWhiteSpace(filename) && !string.IsNullOrWhiteSpace(filename2) && !string.IsNullOrWhiteSpace(filename3) && !string.IsNullOrWhiteSpace(filename4))
                {
                    goodData = true;    
                }
                else
                {
                    goodData = false;
                }
                constructType = 2;
            }
            // After this message the handler also shows its own general failure message.
            if(!goodData)
            {
                MessageBox.Show("There is a missing file."); 
            }
            return goodData;
        }

        /// <summary>
        /// Builds a tile lying across two side-by-side reference tiles. Every data line of both
        /// tiles is read. The eastern part of the bottom-left tile fills the new tile's west side,
        /// and the western part of the bottom-right tile fills its east side.
        /// </summary>
        private bool constructTileFrom2ReferenceTilesLongitude(ref double lowerLeftLongitude, ref double lowerLeftLatitude, ref double tileSize,
            ref double pitch, ref int noData, ref int nrows, ref int ncols, ref double xstart, ref double ystart, ref StreamReader srll, 
            ref StreamReader srlr, ref StreamWriter sw)
        {
            bool goodData = check2TileInputsForConsistencyLongitude(ref lowerLeftLongitude, ref lowerLeftLatitude, ref tileSize, ref pitch, ref noData,
                        ref nrows, ref ncols, ref xstart, ref ystart, ref srll, ref srlr, ref sw);
                if(goodData)
                {
                    z = new Matrix(nrows,ncols);
                    // Example: 5-degree tiles with xstart -10 and lower-left longitude -7.5 give
                    // proportion 0.5 and a split column of 3000.
                    double proportion = ((lowerLeftLongitude - xstart) / tileSize);
                    // The cast truncates toward zero, so a fraction of a cell in the offset is
                    // dropped. An offset of zero copies the whole bottom-left tile and takes no
                    // columns from the bottom-right tile.
                    int middleIndex = (int)(ncols * (proportion));
                    // Values must be separated by single spaces. A double space yields an empty
                    // entry, and Convert.ToInt32 throws on it.
                    char[] delimiter = new char[] {' '};
                    Int32 currentElement;
                    string[] splitString;
                    // File lines run north to south while row 0 is the southern edge, so line i
                    // goes to row nrows-1-i.
                    for(int i = 0; i < nrows; i ++)
                    {
                        splitString = srll.ReadLine().Split(delimiter);
                        // Columns from the split column onward move left by middleIndex. With a
                        // split of 3000, column 3000 lands in column 0 and column 5999 in column
                        // 2999.
                        for(int j = middleIndex; j < ncols; j++)
                            {
                                currentElement = Convert.ToInt32(splitString[j]);
                                z[nrows - 1 - i, j-middleIndex] = (double)currentElement;
                            } 
                    }

                    // The bottom-right tile's first middleIndex columns fill the remaining
                    // columns. With a split of 3000 these are columns 3000 to 5999.
                    for(int i = 0; i < nrows; i ++)
                    {
                        splitString = srlr.ReadLine().Split(delimiter);
                        for(int j = 0; j < middleIndex; j++)
                            {
                                currentElement = Convert.ToInt32(splitString[j]);
                                z[nrows - 1 - i, ncols - middleIndex + j] = (double) currentElement;
                            } 
                    }
                    // The write result becomes the return value. The readers are closed here only
                    // when the check passed and no exception occurred; otherwise the handler's
                    // finally closes them.
                    goodData = writeNewSRTMFile(ref z, pitch, noData, lowerLeftLongitude, lowerLeftLatitude);
                    if(srll != null)
                    {
                        srll.Close();
                    }
                    if(srlr != null)
                    {
                        srlr.Close();
                    }
                }
            return goodData;
        }
        
        /// <summary>
        /// Builds a tile lying across four reference tiles. A latitude split row and a longitude
        /// split column divide the new grid into four blocks, and each block is filled from the
        /// matching corner tile.
        /// </summary>
        private bool constructTileFrom4ReferenceTiles(ref double lowerLeftLongitude, ref double lowerLeftLatitude, ref double tileSize,
            ref double pitch, ref int noData, ref int nrows, ref int ncols, ref double xstart, ref double ystart, ref StreamReader srtl, ref StreamReader srll, 
            ref StreamReader srtr, ref StreamReader srlr, ref StreamWriter sw)
        {
            bool goodData = check4TileInputsForConsistency(ref lowerLeftLongitude, ref lowerLeftLatitude, ref tileSize, ref pitch, ref noData,
                        ref nrows, ref ncols, ref xstart, ref ystart, ref srtl, ref srll, ref srtr, ref srlr, ref sw);
                if(goodData)
                {
                    z = new Matrix(nrows,ncols);
                    // Example: 5-degree tiles with origin (-10, 45) and lower left (-7.5, 47.5)
                    // give a latitude split of 3000 rows and a longitude split of 3000 columns.
                    double proportionLatitude = ((lowerLeftLatitude - ystart) / tileSize);
                    int middleIndexLatitude = (int)(nrows * proportionLatitude);
                    double proportionLongitude = ((lowerLeftLongitude - xstart) / tileSize);
                    int middleIndexLongitude = (int)(ncols * proportionLongitude);
                    char[] delimiter = new char[] {' '};
                    Int32 currentElement;
                    string[] splitString;
                    // The bottom-left tile's first nrows-middleIndexLatitude lines are its
                    // northern part, which overlaps the new tile's south. In the example its first
                    // 3000 lines fill rows 2999 down to 0.
                    for(int i = 0; i < nrows - middleIndexLatitude; i ++)
                    {
                        splitString = srll.ReadLine().Split(delimiter);
                        for(int j = middleIndexLongitude; j < ncols; j++)
                            {
                                currentElement = Convert.ToInt32(splitString[j]);
                                z[nrows - middleIndexLatitude - 1 - i,j-middleIndexLongitude] = (double) currentElement;
                            }
                    }
                    // The top-left tile's northern lines lie above the new tile and are skipped.
                    // This assumes the tile has exactly nrows data lines, so that the skip lands
                    // on the start of the overlap.
                    for(int i = 0; i < nrows - middleIndexLatitude; i ++)
                    {
                        srtl.ReadLine();
                    }
                    // The top-left tile's last middleIndexLatitude lines fill the top rows, from
                    // row nrows-1 downward. In the example these are rows 5999 to 3000.
                    for(int i = 0; i < middleIndexLatitude; i ++)
                    {
                        splitString = srtl.ReadLine().Split(delimiter);
                        for(int j = middleIndexLongitude; j < ncols; j++)
                            {
                                currentElement = Convert.ToInt32(splitString[j]);
                                z[nrows - 1 - i,j-middleIndexLongitude] = (double) currentElement;
                            }
                    }
                    // The bottom-right tile supplies its western middleIndexLongitude columns for
                    // the southern rows, placed at the right-hand columns.
                    for(int i = 0; i < nrows - middleIndexLatitude; i ++)
                    {
                        splitString = srlr.ReadLine().Split(delimiter);
                        for(int j = 0; j < middleIndexLongitude; j++)
                            {
                                currentElement = Convert.ToInt32(splitString[j]);
                                z[nrows - middleIndexLatitude - 1 - i, ncols - middleIndexLongitude + j] = (double) currentElement;
                            }
                    }
                    // The top-right tile's northern lines are skipped in the same way as the
                    // top-left tile's.
                    for(int i = 0; i < nrows - middleIndexLatitude; i ++)
                    {
                        srtr.ReadLine();
                    }
                    // The top-right tile's southern lines fill the top-right block of rows and
                    // columns.
                    for(int i = 0; i < middleIndexLatitude; i ++)
                    {
                        splitString = srtr.ReadLine().Split(delimiter);
                        for(int j = 0; j < middleIndexLongitude; j++)
                            {
                                currentElement = Convert.ToInt32(splitString[j]);
                                z[nrows - 1 - i,ncols - middleIndexLongitude + j] = (double) currentElement;
                            }
                    }
                    // The four readers are closed here only on the success path; the handler's
                    // finally covers the other paths.
                    goodData = writeNewSRTMFile(ref z, pitch, noData, lowerLeftLongitude, lowerLeftLatitude);
                    if(srll != null)
                    {
                        srll.Close();
                    }
                    if(srtl != null)
                    {
                        srtl.Close();
                    }
                    if(srtr != null)
                    {
                        srtr.Close();
                    }
                    if(srlr != null)
                    {
                        srlr.Close();
                    }
                }
            return goodData;
        }
        
        /// <summary>
        /// Builds a tile lying across two stacked reference tiles. The bottom-left tile's northern
        /// rows fill the south of the new grid, and the top-left tile's southern rows fill the
        /// north.
        /// </summary>
        private bool constructTileFrom2ReferenceTilesLatitude(ref double lowerLeftLongitude, ref double lowerLeftLatitude, ref double tileSize,
            ref double pitch, ref int noData, ref int nrows, ref int ncols, ref double xstart, ref double ystart, ref StreamReader srll, ref StreamReader srtl, ref StreamWriter sw)
        {
            bool goodData = check2TileInputsForConsistencyLatitude(ref lowerLeftLongitude, ref lowerLeftLatitude, ref tileSize, ref pitch, ref noData, ref nrows, ref ncols, ref xstart, ref ystart, ref srll, ref srtl, ref sw);
            if(goodData)
            {
                z = new Matrix(nrows,ncols);
                double proportion = ((lowerLeftLatitude - ystart) / tileSize);
                // Example: 5-degree tiles with ystart 45 and lower-left latitude 47.5 give a split
                // of 3000 rows.
                int middleIndex = (int)(nrows * (proportion));
                // The column offset stays zero, so every column is copied. The new tile shares the
                // reference tiles' west edge.
                int middleIndex2 = 0;
                char[] delimiter = new char[] {' '};
                Int32 currentElement;
                string[] splitString;
                // The first nrows-middleIndex lines of the bottom-left tile fill rows
                // nrows-middleIndex-1 down to 0.
                for(int i = 0; i < nrows - middleIndex; i ++)
                {
                    splitString = srll.ReadLine().Split(delimiter);
                    for(int j = middleIndex2; j < ncols; j++)
                    {
                        currentElement = Convert.ToInt32(splitString[j]);
                        z[nrows - middleIndex - 1 - i, j - middleIndex2] = (double)currentElement;
                    } 
                }
                // The top-left tile's northern lines lie above the new tile and are skipped, so
                // the next read starts at its southern part.
                for(int i = 0; i < nrows - middleIndex; i ++)
                {
                    srtl.ReadLine();
                }
                // The top-left tile's last middleIndex lines fill the top rows, from nrows-1
                // downward.
                for(int i = 0; i < middleIndex; i ++)
                {
                    splitString = srtl.ReadLine().Split(delimiter);
                    for(int j = middleIndex2; j < ncols; j++)
                        {
                            currentElement = Convert.ToInt32(splitString[j]);
                            z[nrows - 1 - i, j - middleIndex2] = (double) currentElement;
                        } 
                }
                goodData = writeNewSRTMFile(ref z, pitch, noData, lowerLeftLongitude, lowerLeftLatitude);
                if(srll != null)
                {
                    srll.Close();
                }
                if(srtl != null)
                {
                    srtl.Close();
                }
            }
            return goodData;
            }
        /// <summary>
        /// Runs a whole build. It picks the layout, runs the matching constructor and reports the
        /// result in a message box. Any exception is shown by its message instead.
        /// </summary>
        private void buttonCreateCustomTile_Click(object sender, EventArgs e)
        {
            // The readers are declared outside the try and passed by ref, so the finally block
            // sees whichever readers the check methods opened.
            StreamReader srtl = null,srll = null,srtr = null, srlr = null;
            try
            {
                double lowerLeftLongitude = 0.0;
                double lowerLeftLatitude = 0.0;
                double tileSize = 5.0;
                double pitch = 0.0;
                // These defaults are overwritten by the check methods once their input checks
                // pass.
                int noData = -9999;
                int nrows = 0, ncols = 0;
                double xstart = 0.0, ystart = 0.0;
                StreamWriter sw = null;
                bool goodData = true;
                // The starting value is always replaced by checkForConstructType, even when that
                // call returns false.
                int constructType = 2;
                goodData = checkForConstructType(ref constructType);
                if(goodData)
                {
                    // Exactly one of these three blocks runs, because constructType holds a single
                    // value.
                    if (constructType == 0)
                    {
                        goodData = constructTileFrom2ReferenceTilesLongitude(ref lowerLeftLongitude, ref lowerLeftLatitude, ref tileSize, ref pitch, ref noData,
                        ref nrows, ref ncols, ref xstart, ref ystart,ref srll, ref srlr, ref sw);
                    }
                    if(constructType == 1)
                    {
                        goodData = constructTileFrom2ReferenceTilesLatitude(ref lowerLeftLongitude, ref lowerLeftLatitude, ref tileSize, ref pitch, ref noData,
                        ref nrows, ref ncols, ref xstart, ref ystart,ref srll, ref srtl, ref sw);
                    }
                    if(constructType == 2)
                    {
                        goodData = constructTileFrom4ReferenceTiles(ref lowerLeftLongitude, ref lowerLeftLatitude, ref tileSize, ref pitch, ref noData,
                        ref nrows, ref ncols, ref xstart, ref ystart, ref srtl, ref srll, ref srtr, ref srlr, ref sw);
                    }
                }
                // When the layout check fails, this shows a second message after the "missing
                // file" one.
                if(goodData)
                {
                    MessageBox.Show("Bespoke File Created.");
                }
                else
                {
                    MessageBox.Show("There was a problem in the consistency of the inputs.");
                }
            }
            catch (Exception exc)
            {
                // Parse failures, lines that are too short or hold non-numeric values, and file
                // errors all end here. No success message is shown in these cases.
                MessageBox.Show(exc.Message);
            }
            finally
            {
                // A failed check, or a short or malformed reference tile, skips the closes that
                // follow the write, so the readers are closed here as well.
                srtl?.Close();
                srll?.Close();
                srtr?.Close();
                srlr?.Close();
            }

        }
        /// <summary>
        /// Designer pattern: the container of designer-created components is disposed only when
        /// disposing is true, and the base form is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
