/*
 * Builds elevation grids for contour plots and edits images for this form. A grid comes from a
 * text grid file whose six header lines each end in a value, from an online elevation lookup, or
 * from values read back through retreiveElevationDataFromTextFile. getElevation cuts a window out
 * of the file and then either doubles its resolution scale times through constructOld and
 * UpscaleElevations or block-averages it down through ReduceElevations. The grid and its axes live
 * in the form's z, xv and yv fields, which the loading handlers overwrite and the plot and save
 * handlers read. The image handlers share pictureBoxSizer.Image, which is loaded, resized, cropped
 * and saved in place.
 */
using DrabeNo;
using System.Drawing.Imaging;
using System.Globalization;
using System.Net.Http.Headers;
using System.Windows.Forms;
using static System.Drawing.Bitmap;

namespace ImageFormer
{
    public partial class FrontPage : Form
    {
        /// <summary>
        /// Builds versions of the grid and its axes padded by one cell on every side, so the
        /// upscaling stencil has a neighbour for every real cell. Each border value is a linear
        /// extrapolation, twice the edge value minus its inward neighbour: for an axis 10, 12, 15
        /// the padded axis is 8, 10, 12, 15, 18. Needs at least two rows, two columns and two
        /// entries per axis, with input_xv holding at least Ncols entries and input_yv at least
        /// Nrows. The inputs are only read; the three ref outputs are replaced with new objects.
        /// </summary>
        private void constructOld(Matrix input_z, ref Matrix old_z, Vector input_xv, ref Vector old_xv, Vector input_yv, ref Vector old_yv)
        {
            old_z =  new Matrix(input_z.Nrows + 2, input_z.Ncols + 2);
            old_xv = new Vector(input_xv.Dim+2);
            old_yv = new Vector(input_yv.Dim + 2);

            old_xv[0] = input_xv[0] - (input_xv[1] - input_xv[0]);
            old_yv[0] = input_yv[0] - (input_yv[1] - input_yv[0]);

            old_xv[input_xv.Dim+1] = input_xv[input_xv.Dim - 1] + (input_xv[input_xv.Dim - 1] - input_xv[input_xv.Dim - 2]);
            old_yv[input_yv.Dim + 1] = input_yv[input_yv.Dim - 1] + (input_yv[input_yv.Dim - 1] - input_yv[input_yv.Dim - 2]);

            // Corners extrapolate along the diagonal from the nearest interior cell: corner 100
            // with diagonal neighbour 104 gives 96. The edge loops below write only indices 1 to
            // Ncols or 1 to Nrows, so they leave these four corners alone.
            old_z[0, 0] = input_z[0, 0] - (input_z[1,1] - input_z[0, 0]);
            old_z[old_z.Nrows - 1, old_z.Ncols - 1] = input_z[input_z.Nrows - 1, input_z.Ncols - 1] + (input_z[input_z.Nrows - 1, input_z.Ncols - 1] - input_z[input_z.Nrows - 2, input_z.Ncols - 2]);

            // The two remaining corners use the anti-diagonal neighbour, again as twice the corner
            // value minus that neighbour.
            old_z[old_z.Nrows-1, 0] = input_z[input_z.Nrows-1,0] + (input_z[input_z.Nrows-1, 0] - input_z[input_z.Nrows - 2, 1]);
            old_z[0,old_z.Ncols-1] = input_z[0, input_z.Ncols-1] - (input_z[1, input_z.Ncols-2] - input_z[0, input_z.Ncols-1]);

            // The top and bottom padding rows extrapolate down each column; the left and right
            // padding columns extrapolate across each row.
            for (int col = 0; col < input_z.Ncols; col++)
            {
                old_z[0, col+1] = input_z[0, col] - (input_z[1, col]-input_z[0, col]);
            }
            for (int row = 0; row < input_z.Nrows; row++)
            {
                old_z[row+1, 0] = input_z[row, 0] - (input_z[row, 1]-input_z[row, 0]);
            }
            for (int col = 0; col < input_z.Ncols; col++)
            {
                old_z[old_z.Nrows - 1, col+1] = input_z[input_z.Nrows - 1, col] + (input_z[input_z.Nrows - 1, col] - input_z[input_z.Nrows - 2, col]);
            }
            for (int row = 0; row < input_z.Nrows; row++)
            {
                old_z[row+1, old_z.Ncols-1] = input_z[row, input_z.Ncols-1] + (input_z[row, input_z.Ncols-1]-input_z[row, input_z.Ncols-2]);
            }
            // The real values land at offset one in each direction. The axis copy inside the row
            // loop writes the same old_xv entries again on every row.
            for (int row = 0; row < input_z.Nrows; row++)
            {
                old_yv[row+1] = input_yv[row];
                for (int col = 0; col < input_z.Ncols; col++)
                {
                    old_xv[col+1] = input_xv[col];
                    old_z[row+1, col+1] = input_z[row, col];
                }
            }


        }

        /// <summary>
        /// Doubles the number of rows and columns scale times, so a 10 by 20 grid with scale 2 ends
        /// up 40 by 80. Each pass pads the current grid with constructOld and splits every real
        /// cell into four sub-cells. With scale 0 the loop does not run and the three ref outputs
        /// keep whatever the caller passed in. Only the last pass's grid and axes are returned.
        /// </summary>
        private void UpscaleElevations(Matrix input_z, ref Matrix upscaled_z, Vector input_xv, ref Vector upscaled_xv, Vector input_yv, ref Vector upscaled_yv, int scale)
        {
            Matrix old_z = null;
            Vector old_xv = null;
            Vector old_yv = null;

            constructOld(input_z, ref old_z, input_xv, ref old_xv, input_yv, ref old_yv);


            for (int index = 0; index < scale; index++)
            {
                // The first pass works from the padding built above; later passes pad the previous
                // pass's output, so each pass refines the grid produced by the one before it.
                if (index == 0)
                {
                    upscaled_z = new Matrix((old_z.Nrows-2)*2, (old_z.Ncols - 2) * 2);
                    upscaled_xv = new Vector((old_xv.Dim - 2) * 2);
                    upscaled_yv = new Vector((old_yv.Dim - 2) * 2);
                }
                else
                {
                    constructOld(upscaled_z, ref old_z, upscaled_xv, ref old_xv, upscaled_yv, ref old_yv);
                    upscaled_z = new Matrix((old_z.Nrows - 2) * 2, (old_z.Ncols - 2) * 2);
                    upscaled_xv = new Vector((old_xv.Dim - 2) * 2);
                    upscaled_yv = new Vector((old_yv.Dim - 2) * 2);                    
                }
                for (int col = 1; col < old_z.Ncols - 1; col++)
                {
                    // Each axis value splits into two points a quarter of the way toward its
                    // neighbours: for old_xv 10, 12, 14 around col, col_lower is 11 and col_upper
                    // 13, giving 11.5 and 12.5. The padded ends supply the neighbours of the first
                    // and last values.
                    double col_upper = (old_xv[col] + old_xv[col + 1]) / 2;
                    double col_lower = (old_xv[col] + old_xv[col-1]) / 2;
                    upscaled_xv[2*(col-1)+1] = (old_xv[col] + col_upper) / 2;
                    upscaled_xv[2 * (col - 1)] = (old_xv[col] + col_lower) / 2;

                    for (int row = 1; row < old_z.Nrows - 1; row++)
                    {
                        // The y axis is split the same way; these writes depend only on row, so
                        // they repeat identically for every column.
                        double row_upper = (old_yv[row] + old_yv[row + 1]) / 2;
                        double row_lower = (old_yv[row] + old_yv[row - 1]) / 2;

                        upscaled_yv[2 * (row-1)] = (old_yv[row] + row_lower) / 2;
                        upscaled_yv[2 * (row-1) + 1] = (old_yv[row] + row_upper) / 2;

                        // Only the four diagonal neighbours feed the stencil: each is averaged
                        // with the centre, and the edge midpoints are averages of those. Each
                        // sub-cell is then the mean of its three nearby midpoints and the centre.
                        // With centre 100 and all four diagonals 120, every midpoint is 110 and
                        // every sub-cell is (3 × 110 + 100) / 4 = 107.5.
                        double lower_left = (old_z[row, col] + old_z[row + 1, col - 1]) / 2;
                        double lower_right = (old_z[row, col] + old_z[row + 1, col + 1]) / 2;
                        double lower_centre = (lower_left + lower_right) / 2;
                        double upper_left = (old_z[row, col] + old_z[row - 1, col - 1]) / 2;
                        double upper_right = (old_z[row, col] + old_z[row - 1, col + 1]) / 2;
                        double upper_centre = (upper_left + upper_right) / 2;
                        double centre_left = (lower_left + upper_left) / 2;
                        double centre_right = (lower_right + upper_right) / 2;

                        // Sub-cell layout: the even output row is the half toward row - 1 and the
                        // odd one the half toward row + 1; the even output column is the half
                        // toward col - 1 and the odd one the half toward col + 1.
                        upscaled_z[2 * (row - 1), 2 * (col - 1)] =
                            (upper_left + upper_centre + centre_left + old_z[row, col]) / 4;
                        upscaled_z[2 * (row - 1), 2 * (col - 1) + 1] =
                            (upper_centre + upper_right + centre_right + old_z[row, col]) / 4;
                        upscaled_z[2 * (row - 1) + 1, 2 * (col - 1)] =
                            (centre_left + lower_left + lower_centre + old_z[row, col]) / 4;
                        upscaled_z[2 * (row - 1) + 1, 2 * (col - 1 )+ 1] =
                            (lower_centre + lower_right + centre_right + old_z[row, col]) / 4;
                    }
                }                
            }
        }

        /// <summary>
        /// Returns the mean of the factor by factor block whose top-left cell is (factor * i,
        /// factor * j). With factor 2, i 1 and j 0 it averages rows 2 to 3 and columns 0 to 1. The
        /// caller must keep the block inside z.
        /// </summary>
        private double getCell2DAverage(Matrix z, int i, int j, int factor)

        {
            double output = 0;
            for (int k = 0; k < factor; k++)
                for (int l = 0; l < factor; l++)
            {
                    output = output + z[factor * i + k, factor * j + l];
            }
            // output is a double, so dividing by the integer factor * factor keeps the fraction.
            output = output / (factor * factor);
            return output;
        }


        /// <summary>
        /// One-dimensional counterpart: the mean of v[factor * i] up to v[factor * i + factor - 1],
        /// which gives each reduced cell the average coordinate of the entries it merges.
        /// </summary>
        private double getCell1DAverage(Vector v, int i, int factor)
        {
            double output = 0;
            for (int k = 0; k < factor; k++)
                    output = output + v[factor * i + k];            
            output = output / factor;
            return output;
        }


        /// <summary>
        /// Shrinks the grid by 2 to the power scale in each direction by block averaging. Sizes use
        /// integer division, so trailing rows or columns that do not fill a whole block are
        /// dropped: 41 rows with scale 1 give 20 rows, and row 40 is not used. The axes are
        /// averaged from the form's xv and yv fields, not from a parameter, so those must hold the
        /// axes of z when this runs. scale 0 gives factor 1 and the same values.
        /// </summary>
        private void ReduceElevations(Matrix z, ref Matrix reduced_z, ref Vector reduced_xv, ref Vector reduced_yv, int scale)
        {
            int factor = (int)Math.Pow(2, scale);
            reduced_z = new Matrix(z.Nrows / factor, z.Ncols/factor);
            reduced_xv  = new Vector(xv.Dim/factor);
            reduced_yv  = new Vector(yv.Dim/factor);

            for (int row = 0; row < reduced_z.Nrows; row++)
            {
                for (int col = 0; col < reduced_z.Ncols; col++)
                {
                    double outputValue = getCell2DAverage(z, row,col, factor);
                    reduced_z[row, col] = outputValue;
                }
            }
            for (int ind = 0; ind < reduced_xv.Dim; ind++)
            {
                reduced_xv[ind] = getCell1DAverage(xv, ind, factor);
            }
            for (int ind = 0; ind < reduced_yv.Dim; ind++)
            {
                reduced_yv[ind] = getCell1DAverage(yv, ind, factor);
            }
        }

        /// <summary>
        /// Reads a window of the grid file into z, xv and yv and then resamples it. The window's
        /// line and column numbers come from getLineNumber and getColumnNumber; the axes are then
        /// spread evenly between the requested bounds rather than taken from the file's own
        /// spacing. incdec 0 upscales by scale doublings; any other value reduces by 2 to the power
        /// scale.
        /// </summary>
        private void getElevation(StreamReader sr, int nrows, int ncols, double xstart, double ystart, double pitch, int nodata, double xmin, double ymin, double xmax, double ymax, int scale, int incdec)
        {
            int line_ix = getLineNumber(ymin, ystart, pitch, nrows);
            int line_ax = getLineNumber(ymax, ystart, pitch, nrows);
            // File lines run from ymax near the top to ymin further down, so the window height is
            // line_ix minus line_ax. With ymin 53.0, ymax 53.1 and 100 lines, yPitch is 0.001 and
            // yv runs from 53.0 to 53.099.
            int shifted_lines = line_ix - line_ax;
            double yPitch = (ymax - ymin) / (shifted_lines);
            yv = new Vector(shifted_lines);
            int col_ix = getColumnNumber(xmin, xstart, pitch, ncols);
            int col_ax = getColumnNumber(xmax, xstart, pitch, ncols);
            // Columns grow with x, so the width is col_ax minus col_ix; the x axis is laid out the
            // same way as the y axis.
            int shifted_cols = col_ax - col_ix;
            double xPitch = (xmax - xmin) / (shifted_cols);
            xv = new Vector(shifted_cols);
            z = new Matrix(shifted_lines, shifted_cols);
            // The reader already sits after the header, so this skips lines 7 to line_ax, the row
            // holding ymax. The rows read then end at line_ix, the row holding ymin, as the
            // columns start at the one holding xmin.
            for (int index = 7; index <= line_ax; index++)
            {
                sr.ReadLine();
            }
            // Values are split on single spaces, so col_ix counts tokens. A doubled space gives an
            // empty token, which Convert.ToInt32 rejects with an exception that ends in the click
            // handler's catch.
            char[] delimiterChars = { ' ' };
            for (int row = 0; row < shifted_lines; row++)
            {
                yv[row] = ymin + yPitch * row;
                string[] columnElevs = sr.ReadLine().Split(delimiterChars);
                for (int col = 0; col < shifted_cols; col++)
                {
                    xv[col] = xmin + xPitch * col;
                    int elevation = Convert.ToInt32(columnElevs[col + col_ix]);
                    // The nodata marker is stored as elevation 0.
                    if (elevation == nodata)
                    {
                        // Rows are stored bottom-up: the first line read, nearest ymax, goes to
                        // the last row, so row i of z lines up with yv[i], which grows from ymin.
                        z[z.Nrows - 1 - row, col] = 0;
                    }
                    else
                    {
                        z[z.Nrows - 1 - row, col] = elevation;
                    }

                }
            }
            // newz, newxv and newyv are built from the current grid and handed in by ref;
            // UpscaleElevations with scale 0 leaves them as built here. The result is then rebuilt
            // into the fields z, xv and yv.
            if (incdec == 0)
            {
                Matrix newz = new Matrix(z);
                Vector newxv = new Vector(xv);
                Vector newyv = new Vector(yv);
                UpscaleElevations(z, ref newz, xv, ref newxv, yv, ref newyv, scale);
                z = new Matrix(newz);
                xv = new Vector(newxv);
                yv = new Vector(newyv);
            }
            else
            {
                Matrix newz = new Matrix(z);
                Vector newxv = new Vector(xv);
                Vector newyv = new Vector(yv);
                // ReduceElevations averages its axes from the fields xv and yv, which at this
                // point still hold the window's axes.
                ReduceElevations(z, ref newz, ref newxv, ref newyv, scale);
                z = new Matrix(newz);
                xv = new Vector(newxv);
                yv = new Vector(newyv);
            }
        }


        /// <summary>
        /// Loads a window of the grid file around the entered point and plots it. Defaults are set
        /// first, and Check_parameter_input may replace them through its ref arguments; if it
        /// returns false, only a message is shown. The window is lat ± latBorder by longt ±
        /// longBorder and must lie inside the file's extent. Any exception from parsing, file
        /// access or plotting ends in the catch as a message box.
        /// </summary>
        private void buttonContourPlot_Click(object sender, EventArgs e)
        {
            try
            {
                int noContours = 12;
                int imageBlend = 50;
                int scale = 0;
                double longt = 53;
                double lat = 0;
                double longBorder = 0.02;
                double latBorder = 0.044;
                int fillSensitivity = 8;
                int incDecFlag = 0;

                if (Check_parameter_input(ref fillSensitivity, ref noContours, ref imageBlend, ref incDecFlag, ref longt, ref lat, ref longBorder, ref latBorder, ref scale))
                {
                
                StreamReader sr = null;
                string fileName = textBoxSRTMFile.Text.Trim();
                bool fileExists = File.Exists(fileName);
                if (fileExists)
                {
                    // The using statement covers the if statement that follows, so the reader is
                    // disposed when that statement ends, whichever branch runs.
                    using (sr = new StreamReader(fileName))
                if (sr != null)
                {
                    char[] delimiter = { ' ' };
                    // Each of the six header lines supplies its last space-separated token, in the
                    // fixed order ncols, nrows, xstart, ystart, pitch and nodata. The decimal
                    // fields use the invariant culture, so a point is the decimal separator
                    // whatever the machine's settings.
                    string fieldOne = sr.ReadLine();
                    string[] splitFieldOne = fieldOne.Split(delimiter);
                    int ncols = Convert.ToInt32(splitFieldOne[splitFieldOne.Length - 1].Trim());
                    string fieldTwo = sr.ReadLine();
                    string[] splitFieldTwo = fieldTwo.Split(delimiter);
                    int nrows = Convert.ToInt32(splitFieldTwo[splitFieldTwo.Length - 1].Trim());
                    string fieldThree = sr.ReadLine();
                    string[] splitFieldThree = fieldThree.Split(delimiter);
                    double xstart = Convert.ToDouble(splitFieldThree[splitFieldThree.Length - 1].Trim(), CultureInfo.InvariantCulture);
                    string fieldFour = sr.ReadLine();
                    string[] splitFieldFour = fieldFour.Split(delimiter);
                    double ystart = Convert.ToDouble(splitFieldFour[splitFieldFour.Length - 1].Trim(), CultureInfo.InvariantCulture);
                    string fieldFive = sr.ReadLine();
                    string[] splitFieldFive = fieldFive.Split(delimiter);
                    double pitch = Convert.ToDouble(splitFieldFive[splitFieldFive.Length - 1].Trim(), CultureInfo.InvariantCulture);
                    string fieldSix = sr.ReadLine();
                    string[] splitFieldSix = fieldSix.Split(delimiter);
                    int nodata = Convert.ToInt32(splitFieldSix[splitFieldSix.Length - 1].Trim());
                    // The file's extent: with xstart 0, pitch 0.001 and 1000 columns, xmax is 1.0.
                    double xmax = xstart + pitch * ncols;
                    double ymax = ystart + pitch * nrows;
                    // With the defaults, longt 53 and longBorder 0.02 give 52.98 to 53.02, and lat
                    // 0 with latBorder 0.044 gives -0.044 to 0.044.
                    double longmin = longt - longBorder;
                    double longmax = longt+longBorder;
                    double latmin = lat - latBorder;
                    double latmax = lat+latBorder;
                    // The lat bounds are checked against the x extent and the longt bounds against
                    // the y extent. The same pairing is passed on to getElevation as its x and y
                    // bounds.
                    if ((latmin>=xstart)&&(longmin >= ystart)&&(latmax <= xmax) && (longmax <= ymax)) {
                        getElevation(sr, nrows, ncols, xstart, ystart, pitch, nodata, latmin, longmin, latmax, longmax, incDecFlag, scale);


                        // Option1 uses Graph, which receives the data in Plot before the title,
                        // labels, fill and image are added. Any other option uses GraphExport,
                        // which takes the data in its constructor and has Plot called after Fill
                        // and AddImage.
                        if (comboBoxPlotOption.Text.Trim() == "Option1")
                        {
                            Graph graph1 = new Graph();
                            graph1.Plot(z, xv, yv, noContours);

                            string graphTitle = "Contour Plot";
                            if (!string.IsNullOrWhiteSpace(textBoxTitle.Text))
                            {
                                graphTitle = textBoxTitle.Text.Trim();
                            }
                            graph1.AddTitle(graphTitle);
                            graph1.AddXLabel("Longtitude");
                            graph1.AddYLabel("Latitude");
                            // The two Fill flags follow the combo text: yesWithContours passes
                            // true, true, yesWithoutContours passes true, false, and any other
                            // text passes false, false. The comparison is exact and untrimmed.
                            if (comboBoxFillContours.Text == "yesWithContours")
                            {
                                graph1.Fill(true, true, fillSensitivity);
                            }
                            else if (comboBoxFillContours.Text == "yesWithoutContours")
                            {
                                graph1.Fill(true, false, fillSensitivity);
                            }
                            else
                            {
                                graph1.Fill(false, false, fillSensitivity);
                            }
                            // A background image is added only when a file path is entered and the
                            // add-image option reads yes. new Bitmap loads it from that path, and
                            // imageBlend is passed with it.
                            if (!string.IsNullOrWhiteSpace(textBoxFileToLoad.Text))
                            {
                                if (comboBoxAddImage.Text.Trim() == "yes")
                                {
                                    graph1.AddImage("ContourAndMap", new Bitmap(textBoxFileToLoad.Text.Trim()), imageBlend);
                                }

                            }
                        }
                        else
                        {
                            GraphExport graph2 = new GraphExport(z, xv, yv, noContours);
                            if (comboBoxFillContours.Text == "yesWithContours")
                            {
                                graph2.Fill(true, true, fillSensitivity);
                            }
                            else if (comboBoxFillContours.Text == "yesWithoutContours")
                            {
                                graph2.Fill(true, false, fillSensitivity);
                            }
                            else
                            {
                                graph2.Fill(false, false, fillSensitivity);
                            }
                            if (!string.IsNullOrWhiteSpace(textBoxFileToLoad.Text))
                            {
                                if (comboBoxAddImage.Text.Trim() == "yes")
                                {
                                    graph2.AddImage("ContourAndMap", new Bitmap(textBoxFileToLoad.Text.Trim()), imageBlend);
                                }
                            }
                            graph2.Plot();
                        }

                        

                    }
                    else
                        MessageBox.Show("The provided latitude or longtitude is outside the scope of the SRTM file.");

                    sr.Close();
                    
                }
                else
                    MessageBox.Show("Could not open SRTM file for reading.");
                }
            else                
                    MessageBox.Show("The SRTM file does not exist.");
                }
                else
                    MessageBox.Show("Latitude and Longtitude coordinates must be provided.");
            }                  
            catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }       
        }            
    
        /// <summary>
        /// Builds a square grid by querying the online elevation lookup one row at a time, then
        /// plots it with Graph. The fifth value from Check_parameter_input is the grid size
        /// noLongpoints, and both axes use that many points. Each row is fetched in boxes of cols
        /// columns, with one HTTP request per row per box and a 200 ms pause after each. The calls
        /// block, so the form does not respond until all requests finish.
        /// </summary>
        private void buttonContourPlot_Click2(object sender, EventArgs e)
        {
            try
            {
                int scale = 0;
                int noContours = 12;
                int imageBlend = 50;
                double longt = 53;
                double lat = 0;
                double longBorder = 0.02;
                double latBorder = 0.044;
                int fillSensitivity = 8;
                int noLongpoints = 40;

                if (Check_parameter_input(ref fillSensitivity, ref noContours, ref imageBlend, ref noLongpoints, ref longt, ref lat, ref longBorder, ref latBorder, ref scale))
                {
                    int noLatpoints = noLongpoints;
                    double longMin = longt - longBorder;
                    double LatMin = lat - latBorder;
                    // Each step splits a full width, twice the border, into that many parts, so
                    // the last point falls one step short of the upper bound. longt 53, longBorder
                    // 0.02 and 40 points give a step of 0.001 and rows from 52.98 to 53.019.
                    // incLong is divided by noLatpoints and incLat by noLongpoints, which are
                    // equal here.
                    double incLong = 2 * longBorder / noLatpoints;
                    double incLat = 2 * latBorder / noLongpoints;
                    z = new Matrix(noLatpoints, noLongpoints);
                    xv = new Vector(noLongpoints);
                    yv = new Vector(noLatpoints);
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // Columns are fetched in boxes: 40 points give one box of 40 and 80 points
                    // give two boxes of 40, so each request carries cols locations. Both divisions
                    // are integer.
                    int boxes = noLongpoints / 40;
                    int cols = noLongpoints / boxes;
                    for (int box = 0; box < boxes; box++)
                    {
                        for (int row = 0; row < noLatpoints; row++)
                        {
                            // Row values go into yv and column values into xv. yv is rewritten
                            // with the same values for every box.
                            double curLat = longMin + row * incLong;
                            yv[row] = curLat;
                            string queryString = "";
                            for (int col = 0; col < cols; col++)
                            {
                                int curcol = box * cols + col;
                                double curLong = LatMin + curcol * incLat;
                                xv[curcol] = curLong;
                                // Locations are joined as curLat,curLong pairs separated by |,
                                // with no separator after the last. The doubles are turned into
                                // text with the current culture.
                                if (col == cols - 1)
                                {
                                    queryString = queryString + curLat + "," + curLong;
                                }
                                else
                                {
                                    queryString = queryString + curLat + "," + curLong + "|";
                                }
                            }
                            // A new HttpClient is created for each request and stored in the
                            // form's httpClient field, replacing the previous one, with a JSON
                            // Accept header.
                            httpClient = new HttpClient();
                            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                            var requestUri = string.Concat("https://api.open-elevation.com/api/v1/lookup?", "locations=", queryString);
                            // Both .Result calls block until the request and its body are
                            // complete. Network failures arrive as exceptions and end in the catch
                            // below.
                            var responseString = httpClient.GetAsync(requestUri, HttpCompletionOption.ResponseContentRead).Result.Content.ReadAsStringAsync().Result;

                            // The response is scanned left to right. The value is taken to start
                            // 11 characters after each elevation key, the key's 9 letters plus two
                            // more, and to end at the next } or comma. counter moves to that end,
                            // so each search finds the next result, and values fill the row in the
                            // order they appear.
                            int counter = 0;
                            char[] delimiterChars = { '}', ',' };
                            for (int col = 0; col < cols; col++)
                            {
                                int curcol = box * cols + col;
                                int startix = responseString.IndexOf("elevation", counter) + 11;
                                int endix = responseString.IndexOfAny(delimiterChars, startix);
                                string elev = responseString.Substring(startix, endix - startix);
                                z[row, curcol] = Convert.ToDouble(elev);
                                counter = endix;
                            }
                            // This pauses for 200 ms after every request, so 40 rows in one box
                            // add at least 8 seconds.
                            Thread.Sleep(200);
                        }
                    }

                    // Plotting follows the same order as the Option1 branch of the file handler.
                    Graph graph1 = new Graph();
                    graph1.Plot(z, xv, yv, noContours);
                    
                    string graphTitle = "Contour Plot";
                    if (!string.IsNullOrWhiteSpace(textBoxTitle.Text))
                    {
                        graphTitle = textBoxTitle.Text.Trim();
                    }
                    graph1.AddTitle(graphTitle);
                    graph1.AddXLabel("Longtitude");
                    graph1.AddYLabel("Latitude");
                    if (comboBoxFillContours.Text == "yesWithContours")
                    {
                        graph1.Fill(true, true, fillSensitivity);
                    }
                    else if (comboBoxFillContours.Text == "yesWithoutContours")
                    {
                        graph1.Fill(true, false, fillSensitivity);
                    }
                    else
                    {
                        graph1.Fill(false, false, fillSensitivity);
                    }
                    if (!string.IsNullOrWhiteSpace(textBoxFileToLoad.Text))
                    {
                        if (comboBoxAddImage.Text.Trim() == "yes")
                        {
                            graph1.AddImage("ContourAndMap", new Bitmap(textBoxFileToLoad.Text.Trim()), imageBlend);
                        }

                    }
                }
                else
                    MessageBox.Show("Latitude and Longtitude coordinates must be provided.");
                    
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Non-numeric or empty size text makes Convert.ToInt32 throw, and the catch shows the
        /// message. The height is set first, so if only the width text fails, the new height has
        /// already been applied.
        /// </summary>
        private void buttonResizePictureBox_Click(object sender, EventArgs e)
        {
            try
            {
                pictureBoxSizer.Height = Convert.ToInt32(textBoxImageHeight.Text.Trim());
                pictureBoxSizer.Width = Convert.ToInt32(textBoxImageWidth.Text.Trim());

                // Invalidate queues a repaint at the new size.
                pictureBoxSizer.Invalidate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonLoadImageForResize_Click(object sender, EventArgs e)
        {
            // Replaces the picture box image with the file named in the trimmed path box. The
            // resize, crop and save handlers all work on this image.
            pictureBoxSizer.Image = new Bitmap(textBoxFileToLoad.Text.Trim());
        }

        private void textBoxTransparencyOfBackgroundImage_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void labelTransparencyOfBackgroundImage_Click(object sender, EventArgs e)
        {

            
        }

        /// <summary>
        /// Returns a new bitmap of the rectangle's size holding the part of b inside r. Drawing b
        /// at (-r.X, -r.Y) moves the rectangle's corner to the origin: for r at (50, 30) with size
        /// 100 by 80, pixel (50, 30) of b lands at (0, 0), and anything outside 100 by 80 is
        /// clipped.
        /// </summary>
        public static Bitmap cropAtRect(Bitmap b, Rectangle r)
        {
            // assumes crop rectangle given is entirely within the boundaries of the incoming bitmap
            Bitmap nb = new Bitmap(r.Width, r.Height);
            // using disposes the Graphics once drawing ends; the bitmap itself is returned and
            // belongs to the caller.
            using (Graphics g = Graphics.FromImage(nb))
            {
                g.DrawImage(b, -r.X, -r.Y);
            }
            return nb;
        }
        /// <summary>
        /// Reads the four crop margins as percentages of the image and returns them as fractions: a
        /// blank box gives 0.1, and 25 gives 0.25. The text is parsed with the current culture. It
        /// returns false, after a message, when left plus right or top plus bottom exceeds the
        /// whole image, as 60 and 50 would; a sum of exactly 1 is allowed.
        /// </summary>
        private bool getCropParameters(ref double leftBorder, ref double rightBorder, ref double topBorder, ref double bottomBorder) 
        {
            bool successfulExit = true;
            if (string.IsNullOrWhiteSpace(textBoxLeftBorder.Text))
            {
                leftBorder = 0.1;
            }
            else {

                leftBorder = Convert.ToDouble(textBoxLeftBorder.Text.Trim()) / 100;
            }
            if (string.IsNullOrWhiteSpace(textBoxRightBorder.Text))
            {
                rightBorder = 0.1;
            }
            else {
                rightBorder = Convert.ToDouble(textBoxRightBorder.Text.Trim()) / 100;
            }
            if (string.IsNullOrWhiteSpace(textBoxTopBorder.Text))
            {
                topBorder = 0.1;
            }
            else {
                topBorder = Convert.ToDouble(textBoxTopBorder.Text.Trim()) / 100;
            }
            if (string.IsNullOrWhiteSpace(textBoxBottomBorder.Text))
            {
                bottomBorder = 0.1;
            }
            else {
                bottomBorder = Convert.ToDouble(textBoxBottomBorder.Text.Trim()) / 100;
            }
            if ((topBorder + bottomBorder > 1) || (leftBorder + rightBorder > 1))
            {
                MessageBox.Show("There was an incompatibility with the crop dimensions.");
                successfulExit = false;
            }
                return successfulExit;
        }
        /// <summary>
        /// Cuts the margins off and stretches the remaining region back to the original size, so
        /// the result has the same width and height as the input. For a 1000 by 800 image with
        /// every margin 0.1, the source region starts at (100, 80) and is 800 by 640, and it is
        /// drawn scaled up into a 1000 by 800 bitmap. Pixel positions and sizes are truncated to
        /// int.
        /// </summary>
        private Image cropImage(Image imageToCrop, double leftBorder, double rightBorder, double topBorder, double bottomBorder)
        {
            int xorigin = (int)(leftBorder * imageToCrop.Width);
            int yorigin = (int)(topBorder * imageToCrop.Height);
            int width = (int)(imageToCrop.Width);
            int height = (int)(imageToCrop.Height);
            int xwidth = (int)((1 - leftBorder - rightBorder) * imageToCrop.Width);
            int yheight = (int)((1 - topBorder - bottomBorder) * imageToCrop.Height);

            Rectangle originRect = new Rectangle(xorigin, yorigin, xwidth, yheight);
            // newRect covers the whole output, so the draw below replaces the scaled copy the
            // bitmap starts with.
            Rectangle newRect = new Rectangle(0, 0, width, height);

            // Here I create a Bitmap by specifying the desire width and height
            // This Bitmap can receive the new shape (or transformed) image
            Bitmap Cropped = new Bitmap(imageToCrop, width, height);

            // With a Graphic I create a Graphic "tool" to use our Bitmap as a target for the draw "tools"
            Graphics targetObj = Graphics.FromImage(Cropped);

            // It takes our original image in a "Source Rectangle" and jump into the "target rectangle"
            targetObj.DrawImage(imageToCrop, newRect, originRect, GraphicsUnit.Pixel);
            targetObj.Dispose();

            return Cropped;
        }

        /// <summary>
        /// The 10.0 starting values never reach cropImage, because getCropParameters assigns all
        /// four margins on every path. The cropped result replaces the picture box image. With no
        /// image loaded, cropImage fails on its Width, and the catch shows the message.
        /// </summary>
        private void buttonCropImage_Click(object sender, EventArgs e)
        {
            try
            {

                double leftBorder = 10.0;
                double rightBorder = 10.0;
                double topBorder =10.0;
                double bottomBorder=10.0;

                if (getCropParameters(ref leftBorder, ref rightBorder, ref topBorder, ref bottomBorder))
                {
                    pictureBoxSizer.Image = cropImage(pictureBoxSizer.Image, leftBorder, rightBorder, topBorder, bottomBorder);
                    pictureBoxSizer.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonCropImage_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Saves the picture box image to the directory, using the name plus the extension chosen
        /// in the combo. The format follows the exact combo text: .jpg, .png and .gif pick those
        /// formats. Anything else, including a blank combo, saves as BMP under the extension as
        /// typed, so name map with a blank combo gives a BMP file named map.
        /// </summary>
        private void buttonSaveImage_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(textBoxFilenameForCroppedImage.Text.Trim()))
                {
                    string fileNameToReturn = "";
                    string directory = textBoxArchiveDirectory.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(directory))
                    {
                        fileNameToReturn = directory;
                        string fileName = textBoxFilenameForCroppedImage.Text.Trim() + (comboBoxPallettoSaveFileType.Text.Trim());
                        fileNameToReturn = Path.Combine(fileNameToReturn, fileName);
                        if (comboBoxPallettoSaveFileType.Text == ".jpg")
                        {
                            pictureBoxSizer.Image.Save(fileNameToReturn, ImageFormat.Jpeg);
                        }
                        else if (comboBoxPallettoSaveFileType.Text == ".png")
                        {
                            pictureBoxSizer.Image.Save(fileNameToReturn, ImageFormat.Png);
                        }
                        else if (comboBoxPallettoSaveFileType.Text == ".gif")
                        {
                            pictureBoxSizer.Image.Save(fileNameToReturn, ImageFormat.Gif);
                        }
                        else
                        {
                            pictureBoxSizer.Image.Save(fileNameToReturn, ImageFormat.Bmp);
                        }
                    }
                    else
                        MessageBox.Show("An archive directory must be supplied.");
                }
                else
                    MessageBox.Show("A filename to save must be supplied.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Saves the current grid, and the parameters it was fetched with, to text files. The
        /// parameters are passed to backUpParametersToTextFile before z is checked, so they are
        /// written even when the grid is then rejected as missing or the wrong size. The size check
        /// compares noLongpoints with the grid's row count only.
        /// </summary>
        private void buttonSaveElevationData_Click(object sender, EventArgs e)
        {
            try
            {
                int scale = 0;
                int noContours = 12;
                int imageBlend = 50;
                double longt = 53;
                double lat = 0;
                double longBorder = 0.02;
                double latBorder = 0.044;
                int fillSensitivity = 8;
                int noLongpoints = 40;


                if (Check_parameter_input(ref fillSensitivity, ref noContours, ref imageBlend, ref noLongpoints, ref longt, ref lat, ref longBorder, ref latBorder, ref scale))
                {
                    if (backUpParametersToTextFile(lat, longt, latBorder, longBorder, noLongpoints))
                    { 
                    if (z!=null)
                    {
                        if (noLongpoints == z.Nrows)
                        {
                            if (backUpElevationsToTextFile(z))
                            {
                                MessageBox.Show("Data saved to text file.");
                            }
                        }
                        else
                            MessageBox.Show("There is an incompatibility between the number of data points and the size ofthe elevation matrix. They should be the same");
                    }
                    else
                        MessageBox.Show("Elevation data must be provided before it can be saved.");
                }
                else
                        MessageBox.Show("There was a problem backing up the parameters to text file.");
            }
                else
                        MessageBox.Show("There was a problem with the parameter input.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the contour count, background blend and fill sensitivity from the form, falling
        /// back to 12, 50 and 8 when a box is blank. Non-numeric text makes Convert.ToInt32 throw,
        /// and the calling handler's catch shows the message.
        /// </summary>
        private void initialiseContourParameters(ref int fillSensitivity, ref int noContours, ref int imageBlend) 
        
        {
            if (string.IsNullOrEmpty(textBoxNumberOfContours.Text.Trim())) 
                {
                noContours = 12;
            }
                else
                noContours = Convert.ToInt32(textBoxNumberOfContours.Text.Trim());
            if (string.IsNullOrWhiteSpace(textBoxTransparencyOfBackgroundImage.Text.Trim()))
            {
                imageBlend = 50;
            }
            else
                imageBlend = Convert.ToInt32(textBoxTransparencyOfBackgroundImage.Text.Trim());
            if (string.IsNullOrWhiteSpace(comboBoxFillSensitivity.Text.Trim())) 
            {
                fillSensitivity = 8;
            }
            else
                fillSensitivity = Convert.ToInt32(comboBoxFillSensitivity.Text.Trim());

        }

        /// <summary>
        /// Rebuilds a grid saved earlier from text files and plots it through GraphExport without
        /// querying the service again. The grid is square, noLongpoints on each side, and is
        /// created at that size before being handed to retreiveElevationDataFromTextFile. The axes
        /// are then recomputed from the saved parameters. When either read returns false, nothing
        /// is plotted here and no message is shown.
        /// </summary>
        private void buttonCreateContoursFromData_Click(object sender, EventArgs e)
        {
            try
            {

                double lat = 53.7567;
                double longt = -1.6618;
                double longBorder = 0.02;
                double latBorder = 0.044;
                int noLongpoints = 40;

                if (retreiveParametersFromTextFile(ref lat, ref longt, ref longBorder, ref latBorder, ref noLongpoints))
                {
                    int noLatpoints = noLongpoints;
                    z = new Matrix(noLatpoints, noLongpoints);
                    if (retreiveElevationDataFromTextFile(z))
                    {
                    // Here the y axis starts at lat - longBorder and the x axis at longt -
                    // latBorder; the steps are worked out as in the online handler.
                    double longMin = lat - longBorder;
                    double LatMin = longt - latBorder;
                    double incLong = 2 * longBorder / noLatpoints;
                    double incLat = 2 * latBorder / noLongpoints;
                        xv = new Vector(noLongpoints);
                        yv = new Vector(noLatpoints);


                        // The box loop only reproduces the online handler's column layout; it
                        // computes axis values and makes no requests.
                        int boxes = noLongpoints / 40;
                        int cols = noLongpoints / boxes;
                        for (int box = 0; box < boxes; box++)
                        {
                            for (int row = 0; row < noLatpoints; row++)
                            {
                                double curLat = longMin + row * incLong;
                                yv[row] = curLat;
                                for (int col = 0; col < cols; col++)
                                {
                                    int curcol = box * cols + col;
                                    double curLong = LatMin + curcol * incLat;
                                    xv[curcol] = curLong;
                                   
                                }
                            }
                        }
                    
                    int noContours = 12;
                    int imageBlend = 50;
                    int fillSensitivity = 8;
                        
                        // The contour settings come from the form, not from the saved files.
                        initialiseContourParameters(ref fillSensitivity, ref noContours, ref imageBlend);
                      
                        // GraphExport takes the data in its constructor, and its Plot call comes
                        // after Fill and AddImage.
                        GraphExport graph1 = new GraphExport(z, xv, yv, noContours);
                        string graphTitle = "Contour Plot";
                        if (!string.IsNullOrWhiteSpace(textBoxTitle.Text))
                        {
                            graphTitle = textBoxTitle.Text.Trim();
                        }
                        
                        if (comboBoxFillContours.Text == "yesWithContours")
                        {
                            graph1.Fill(true, true, fillSensitivity);
                        }
                        else if (comboBoxFillContours.Text == "yesWithoutContours")
                        {
                            graph1.Fill(true, false, fillSensitivity);
                        }
                        else
                        {
                            graph1.Fill(false, false, fillSensitivity);
                        }
                        if (!string.IsNullOrWhiteSpace(textBoxFileToLoad.Text))
                        {
                            if (comboBoxAddImage.Text.Trim() == "yes")
                            {
                                graph1.AddImage("ContourAndMap", new Bitmap(textBoxFileToLoad.Text.Trim()), imageBlend);
                            }

                        }
                    graph1.Plot();
        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Always saves as PNG and appends .png to the entered name, whatever the file type combo
        /// says.
        /// </summary>
        private void buttonSaveNewResolution_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(textBoxFilenameForNewResolution.Text.Trim()))
                {
                    string fileNameToReturn = "";
                    string directory = textBoxArchiveDirectory.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(directory))
                    {
                        fileNameToReturn = directory;
                        string fileName = textBoxFilenameForNewResolution.Text.Trim() + ".png";
                        fileNameToReturn = Path.Combine(fileNameToReturn, fileName);
                        pictureBoxSizer.Image.Save(fileNameToReturn, ImageFormat.Png);
                    }
                    else
                        MessageBox.Show("An archive directory must be supplied.");
                }
                else
                    MessageBox.Show("A filename to save must be supplied.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Takes the mean of two colours channel by channel, alpha included. Integer division
        /// truncates, so red 255 and 0 gives 127. A mean of values from 0 to 255 stays in that
        /// range, so Color.FromArgb accepts it.
        /// </summary>
        private Color ColorInterpolation(Color colour1, Color colour2)
        {
            int alpha = (colour1.A + colour2.A) / 2;
            int red = (colour1.R + colour2.R) / 2;
            int green = (colour1.G + colour2.G) / 2;
            int blue = (colour1.B + colour2.B) / 2;
            return Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// Works like ColorInterpolation but for four colours: red values 10, 20, 30 and 41 sum to
        /// 101 and give 25.
        /// </summary>
        private Color ColorInterpolation2(Color colour1, Color colour2, Color colour3, Color colour4)
        {
            int alpha = (colour1.A + colour2.A +colour3.A+colour4.A) / 4;
            int red = (colour1.R + colour2.R + colour3.R+colour4.R) / 4;
            int green = (colour1.G + colour2.G + colour3.G+colour4.G) / 4;
            int blue = (colour1.B + colour2.B + colour3.B+colour4.B) / 4;
            return Color.FromArgb(alpha, red, green, blue);
        }



    }
}
