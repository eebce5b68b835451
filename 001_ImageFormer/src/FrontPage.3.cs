/*
 * Makes new image files from a loaded picture (a 2x enlargement, a tolerance-driven smoothing pass
 * and a blue-only copy) and prepares elevation grid input by picking tile files, reading their
 * six-line ASCII grid headers and checking how the tile origins sit relative to each other. Each
 * image handler takes the source path, output name and archive directory from the form's text
 * boxes. It reads pixels from the loaded bitmap, writes the result into a separate bitmap, saves
 * it under the archive directory and reports success or any exception in a message box. Per-pixel
 * colour choices go to small helpers that compare channels against integer tolerances. The header
 * reader must run on a fresh reader before any grid rows are read, and the consistency checks take
 * origin arrays indexed by tile position with index 0 as the reference.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

using DrabeNo;

namespace ImageFormer
{
    public partial class FrontPage : System.Windows.Forms.Form
    {
        private void Calculate_square_interpolated_values(
            int step_scale,
            Color topLeft,
            Color topRight,
            Color bottomLeft,
            Color bottomRight)
        {
            Color[] colour_list = new Color[step_scale];
            for (int q = 0; q < step_scale; q++)
            {
                for (int k = 0; k < step_scale; k++)
                {
                }
            }

        }
        /// <summary>
        /// Builds an output of 2*(W-2) by 2*(H-2) pixels from a W by H source, where each interior
        /// source pixel (i, j) with 1 &lt;= i &lt;= W-2 fills the 2x2 block starting at (2(i-1),
        /// 2(j-1)). For W = 10 the output is 16 wide, source column 1 lands on columns 0 and 1, and
        /// column 8 lands on columns 14 and 15. The outermost source rows and columns are read as
        /// neighbours but never get a block of their own.
        /// </summary>
        private void buttonResolution_Click(object sender, EventArgs e)
        {
            try
            {
                string filename = "";
                string archive_directory = textBoxArchiveDirectory.Text.Trim();
                // Nothing is loaded or written until an archive directory is given, and text that
                // is only whitespace counts as missing.
                if (!string.IsNullOrWhiteSpace(archive_directory))
                {
                    filename = archive_directory;
                    // The type box text is appended directly to the name, so it needs its leading
                    // dot; the format choice below compares against ".jpg" and ".png" with the
                    // dot.
                    string file = textBoxFilenameForNewResolution.Text.Trim() + comboBoxFiletype.Text.Trim();
                    filename = Path.Combine(filename, file);

                    using Bitmap clonedImage = (Bitmap)Bitmap.FromFile(textBoxFileToLoad.Text.Trim());
                    using Bitmap finalBitmap = new Bitmap(2 * (clonedImage.Width - 2), 2 * (clonedImage.Height - 2));
                    // For a source narrower or shorter than 3 pixels, the output size computed
                    // above is zero or negative, the Bitmap constructor throws, and the catch
                    // block shows that message.
                    for (int i = 1; i < clonedImage.Width - 1; i++)
                    {
                        for (int j = 1; j < clonedImage.Height - 1; j++)
                        {
                            // Each pixel also reads its right, lower and lower-right neighbours at
                            // i+1 and j+1, which is why both loops stop one short of the far edge.
                            Color colorTop = clonedImage.GetPixel(i, j);
                            Color colorRight = clonedImage.GetPixel(i + 1, j);
                            Color colorTopright = ColorInterpolation(colorTop, colorRight);
                            Color colorBottom = clonedImage.GetPixel(i, j + 1);
                            Color colorBottomright = clonedImage.GetPixel(i + 1, j + 1);
                            Color colorBottomleft = ColorInterpolation(colorBottom, colorBottomright);
                            Color colorLeft = ColorInterpolation(colorTop, colorBottom);
                            Color colorMiddle = ColorInterpolation(colorRight, colorBottomright);
                            // The bottom-right colour of the block is built from the four
                            // intermediate blends rather than from the four source pixels.
                            Color color1 = ColorInterpolation2(colorTopright, colorBottomleft, colorLeft, colorMiddle);

                            // Block layout: top-left keeps the source pixel, top-right gets the
                            // horizontal blend, bottom-left gets the vertical blend and
                            // bottom-right gets the combined colour; colorBottomleft and
                            // colorMiddle are only inputs to that last one.
                            finalBitmap.SetPixel(2 * (i - 1), 2 * (j - 1), colorTop);
                            finalBitmap.SetPixel(2 * (i - 1) + 1, 2 * (j - 1), colorTopright);
                            finalBitmap.SetPixel(2 * (i - 1), 2 * (j - 1) + 1, colorLeft);
                            finalBitmap.SetPixel(2 * (i - 1) + 1, 2 * (j - 1) + 1, color1);
                        }
                    }
                    // Any type text other than exactly ".jpg" or ".png" falls through to BMP
                    // encoding, while the file name still carries whatever extension was typed.
                    if (comboBoxFiletype.Text.Trim() == ".jpg")
                    {
                        finalBitmap.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else if (comboBoxFiletype.Text.Trim() == ".png")
                    {
                        finalBitmap.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    else
                    {
                        finalBitmap.Save(filename, System.Drawing.Imaging.ImageFormat.Bmp);
                    }

                    MessageBox.Show("2 x upscaling has been done.");
                }
                else
                {
                    MessageBox.Show("An archive directory must be supplied.");
                }
                
            }
            catch (Exception ex)
            {
                // Load, size, format and save errors all end here; the using declarations dispose
                // the bitmaps as the exception leaves the block.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Works channel by channel: colour1's value is taken when it is within that channel's
        /// tolerance of colourCurrent, otherwise colourCurrent's value is kept. The test is strict,
        /// so with redTol 10, R values 100 and 109 give 100, while 100 and 110 keep 110. A
        /// tolerance of 0 or less always keeps colourCurrent. Results stay in 0..255 because every
        /// value is copied from an existing channel.
        /// </summary>
        private Color ColorSharpening1(
            Color colour1,
            Color colourCurrent,
            int redTol,
            int greenTol,
            int blueTol,
            int aTol)
        {
            int newA;
            if(Math.Abs(colour1.A - colourCurrent.A) < aTol)
            {
                newA = colour1.A;
            }
            else
            {
                newA = colourCurrent.A;
            }
            int newR;
            if (Math.Abs(colour1.R - colourCurrent.R) < redTol)
            {
                newR = colour1.R;
            }
            else
            {
                newR = colourCurrent.R;
            }
            int newG;
            if (Math.Abs(colour1.G - colourCurrent.G) < greenTol)
            {
                newG = colour1.G;
            }
            else
            {
                newG = colourCurrent.G;
            }
            int newB;
            if (Math.Abs(colour1.B - colourCurrent.B) < blueTol)
            {
                newB = colour1.B;
            }
            else
            {
                newB = colourCurrent.B;
            }
            Color colour2 = Color.FromArgb(newA, newR, newG, newB);
            return colour2;
        }
        /// <summary>
        /// Runs the same strict per-channel tolerance test as ColorSharpening1, once against each
        /// of the three neighbour colours in turn, and each test writes into the same newA, newR,
        /// newG and newB variables.
        /// </summary>
        private Color ColorSharpening2(
            Color colourLeftPixel,
            Color colourtopLeftPixel,
            Color colourtopMiddlePixel,
            Color colourCurrent,
            int redTol,
            int greenTol,
            int blueTol,
            int aTol)
        {
            int newA;
            if (Math.Abs(colourLeftPixel.A - colourCurrent.A) < aTol)
            {
                newA = colourLeftPixel.A;
            }
            else
            {
                newA = colourCurrent.A;
            }
            int newR;
            if (Math.Abs(colourLeftPixel.R - colourCurrent.R) < redTol)
            {
                newR = colourLeftPixel.R;
            }
            else
            {
                newR = colourCurrent.R;
            }
            int newG;
            if (Math.Abs(colourLeftPixel.G - colourCurrent.G) < greenTol)
            {
                newG = colourLeftPixel.G;
            }
            else
            {
                newG = colourCurrent.G;
            }
            int newB;
            if (Math.Abs(colourLeftPixel.B - colourCurrent.B) < blueTol)
            {
                newB = colourLeftPixel.B;
            }
            else
            {
                newB = colourCurrent.B;
            }
            if (Math.Abs(colourtopLeftPixel.A - colourCurrent.A) < aTol)
            {
                newA = colourtopLeftPixel.A;
            }
            else
            {
                newA = colourCurrent.A;
            }
            if (Math.Abs(colourtopLeftPixel.R - colourCurrent.R) < redTol)
            {
                newR = colourtopLeftPixel.R;
            }
            else
            {
                newR = colourCurrent.R;
            }
            if (Math.Abs(colourtopLeftPixel.G - colourCurrent.G) < greenTol)
            {
                newG = colourLeftPixel.G;
            }
            else
            {
                newG = colourCurrent.G;
            }
            if (Math.Abs(colourtopLeftPixel.B - colourCurrent.B) < blueTol)
            {
                newB = colourtopLeftPixel.B;
            }
            else
            {
                newB = colourCurrent.B;
            }
            if (Math.Abs(colourtopMiddlePixel.A - colourCurrent.A) < aTol)
            {
                newA = colourtopMiddlePixel.A;
            }
            else
            {
                newA = colourCurrent.A;
            }
            if (Math.Abs(colourtopMiddlePixel.R - colourCurrent.R) < redTol)
            {
                newR = colourtopMiddlePixel.R;
            }
            else
            {
                newR = colourCurrent.R;
            }
            if (Math.Abs(colourtopMiddlePixel.G - colourCurrent.G) < greenTol)
            {
                newG = colourtopMiddlePixel.G;
            }
            else
            {
                newG = colourCurrent.G;
            }
            if (Math.Abs(colourtopMiddlePixel.B - colourCurrent.B) < blueTol)
            {
                newB = colourtopMiddlePixel.B;
            }
            else
            {
                newB = colourCurrent.B;
            }
            Color colour3 = Color.FromArgb(newA, newR, newG, newB);
            return colour3;
        }
        /// <summary>
        /// The int arrays hold channel averages in the order A, R, G, B at indices 0 to 3, so each
        /// needs at least four entries. For each channel, when AverageT and AverageB differ by less
        /// than the tolerance, the pixel takes AverageNew's value; otherwise it keeps its own.
        /// Example with redTol 10: AverageT[1] 120, AverageB[1] 126 and AverageNew[1] 118 give R
        /// 118, but with AverageB[1] 135 the pixel keeps its R.
        /// </summary>
        private Color ColorSharpening1_2(
            Color currentPixel,
            int[] AverageT,
            int[] AverageNew,
            int[] AverageB,
            int redTol,
            int greenTol,
            int blueTol,
            int aTol)
        {
            int newA;
            if (Math.Abs(AverageT[0] - AverageB[0]) < aTol)
            {
                newA = AverageNew[0];
            }
            else
            {
                newA = currentPixel.A;
            }
            int newR;
            if (Math.Abs(AverageT[1] - AverageB[1]) < redTol)
            {
                newR = AverageNew[1];
            }
            else
            {
                newR = currentPixel.R;
            }
            int newG;
            if (Math.Abs(AverageT[2] - AverageB[2]) < greenTol)
            {
                newG = AverageNew[2];
            }
            else
            {
                newG = currentPixel.G;
            }
            int newB;
            if (Math.Abs(AverageT[3] - AverageB[3]) < blueTol)
            {
                newB = AverageNew[3];
            }
            else
            {
                newB = currentPixel.B;
            }
            // Averages of four values in 0..255 stay in 0..255, so FromArgb always receives valid
            // channels here.
            Color colour2 = Color.FromArgb(newA, newR, newG, newB);
            return colour2;
        }
        /// <summary>
        /// Unlike ColorSharpening1_2, the tolerance test here compares Average directly with the
        /// current pixel's channel, and AverageNew supplies the replacement, using the same A, R,
        /// G, B index order.
        /// </summary>
        private Color ColorSharpening2_2(
            Color currentPixel,
            int[] Average,
            int[] AverageNew,
            int[] AverageT,
            int redTol,
            int greenTol,
            int blueTol,
            int aTol)
        {
            int newA;
            if (Math.Abs(Average[0] - currentPixel.A) < aTol)
            {
                newA = AverageNew[0];
            }
            else
            {
                newA = currentPixel.A;
            }
            int newR;
            if (Math.Abs(Average[1] - currentPixel.R) < redTol)
            {
                newR = AverageNew[1];
            }
            else
            {
                newR = currentPixel.R;
            }
            int newG;
            if (Math.Abs(Average[2] - currentPixel.G) < greenTol)
            {
                newG = AverageNew[2];
            }
            else
            {
                newG = currentPixel.G;
            }
            int newB;
            if (Math.Abs(Average[3] - currentPixel.B) < blueTol)
            {
                newB = AverageNew[3];
            }
            else
            {
                newB = currentPixel.B;
            }
            Color colour3 = Color.FromArgb(newA, newR, newG, newB);
            return colour3;
        }
        /// <summary>
        /// Smooths the image by visiting each interior pixel once in serpentine order. A channel is
        /// replaced by the working copy's neighbourhood average when the source averages on the
        /// already-visited side and the not-yet-visited side of the pixel agree within tolerance.
        /// Border pixels keep their original values because imageProcessing starts as a copy of the
        /// source and only interior pixels are written.
        /// </summary>
        private void buttonSharpen_Click(object sender, EventArgs e)
        {
            try
            {
                string filename = "";
                string archive_directory = textBoxArchiveDirectory.Text.Trim();
                if (!string.IsNullOrWhiteSpace(archive_directory))
                {
                    filename = archive_directory;
                    // ".jpg" is appended no matter what the file type box holds, and the save
                    // below always uses JPEG encoding.
                    string file = textBoxSharpenedFile.Text.Trim() + ".jpg";
                    filename = Path.Combine(filename, file);

                    // A blank or non-numeric tolerance makes Convert.ToInt32 throw
                    // FormatException, which the catch shows before any image is loaded.
                    int redTolerance = Convert.ToInt32(textBoxRedTolerance.Text.Trim());
                    int greenTolerance = Convert.ToInt32(textBoxGreenTolerance.Text.Trim());
                    int blueTolerance = Convert.ToInt32(textBoxBlueTolerance.Text.Trim());
                    int aTolerance = Convert.ToInt32(textBoxATolerance.Text.Trim());

                    using Bitmap clonedImage = (Bitmap)Bitmap.FromFile(textBoxFileToLoad.Text.Trim());
                    using Bitmap imageProcessing = new Bitmap(clonedImage);
                    using Bitmap finalBitmap = new Bitmap(clonedImage);
                    Color[,] multipleColours = new Color[clonedImage.Width, clonedImage.Height];
                    Color[,] cicularLineColours = new Color[clonedImage.Width, clonedImage.Height];
                    // Each array holds A, R, G, B averages at indices 0 to 3. They are reused for
                    // every pixel and fully overwritten before each call.
                    int[] arrayTop = new int[4];
                    int[] arrayTop2 = new int[4];
                    int[] arrayBottom = new int[4];
                    int[] arrayBottom2 = new int[4];
                    // The loop steps j by 1 and the second pass adds 1 more inside the body. One
                    // outer iteration walks row j left to right and then row j+1 right to left.
                    for (int j = 1; j < clonedImage.Height - 1; j++)
                    {
                        for(int wNumber = 0; wNumber < 2; wNumber++)
                        {
                            if (wNumber == 0)
                            {
                                for (int i = 1; i < clonedImage.Width - 1; i++)
                                {
                                    Color colourCurrent = clonedImage.GetPixel(i, j);
                                    // arrayTop averages the four neighbours already passed in scan
                                    // order (left, upper-left, above, upper-right) from the
                                    // unmodified source. arrayTop2 averages the same four
                                    // positions from imageProcessing, where the row above and the
                                    // left neighbour already hold new values. arrayBottom averages
                                    // the four not yet visited (right, lower-right, below,
                                    // lower-left) from the source.
                                    arrayTop[0] = (clonedImage.GetPixel(i - 1, j).A + clonedImage.GetPixel(i - 1, j - 1).A +
                                            clonedImage.GetPixel(i, j - 1).A + clonedImage.GetPixel(i + 1, j - 1).A) / 4;
                                    // Integer division truncates, so R values 10, 11, 11 and 11
                                    // (sum 43) average to 10.
                                    arrayTop[1] = (clonedImage.GetPixel(i - 1, j).R + clonedImage.GetPixel(i - 1, j - 1).R +
                                            clonedImage.GetPixel(i, j - 1).R + clonedImage.GetPixel(i + 1, j - 1).R) / 4;
                                    arrayTop[2] = (clonedImage.GetPixel(i - 1, j).G + clonedImage.GetPixel(i - 1, j - 1).G +
                                            clonedImage.GetPixel(i, j - 1).G + clonedImage.GetPixel(i + 1, j - 1).G) / 4;
                                    arrayTop[3] = (clonedImage.GetPixel(i - 1, j).B + clonedImage.GetPixel(i - 1, j - 1).B +
                                            clonedImage.GetPixel(i, j - 1).B + clonedImage.GetPixel(i + 1, j - 1).B) / 4;
                                    arrayTop2[0] = (imageProcessing.GetPixel(i - 1, j).A + imageProcessing.GetPixel(i - 1, j - 1).A +
                                            imageProcessing.GetPixel(i, j - 1).A + imageProcessing.GetPixel(i + 1, j - 1).A) / 4;
                                    arrayTop2[1] = (imageProcessing.GetPixel(i - 1, j).R + imageProcessing.GetPixel(i - 1, j - 1).R +
                                            imageProcessing.GetPixel(i, j - 1).R + imageProcessing.GetPixel(i + 1, j - 1).R) / 4;
                                    arrayTop2[2] = (imageProcessing.GetPixel(i - 1, j).G + imageProcessing.GetPixel(i - 1, j - 1).G +
                                            imageProcessing.GetPixel(i, j - 1).G + imageProcessing.GetPixel(i + 1, j - 1).G) / 4;
                                    arrayTop2[3] = (imageProcessing.GetPixel(i - 1, j).B + imageProcessing.GetPixel(i - 1, j - 1).B +
                                            imageProcessing.GetPixel(i, j - 1).B + imageProcessing.GetPixel(i + 1, j - 1).B) / 4;
                                    arrayBottom[0] = (clonedImage.GetPixel(i + 1, j).A + clonedImage.GetPixel(i + 1, j + 1).A +
                                            clonedImage.GetPixel(i, j + 1).A + clonedImage.GetPixel(i - 1, j + 1).A) / 4;
                                    arrayBottom[1] = (clonedImage.GetPixel(i + 1, j).R + clonedImage.GetPixel(i + 1, j + 1).R +
                                            clonedImage.GetPixel(i, j + 1).R + clonedImage.GetPixel(i - 1, j + 1).R) / 4;
                                    arrayBottom[2] = (clonedImage.GetPixel(i + 1, j).G + clonedImage.GetPixel(i + 1, j + 1).G +
                                            clonedImage.GetPixel(i, j + 1).G + clonedImage.GetPixel(i - 1, j + 1).G) / 4;
                                    arrayBottom[3] = (clonedImage.GetPixel(i + 1, j).B + clonedImage.GetPixel(i + 1, j + 1).B +
                                            clonedImage.GetPixel(i, j + 1).B + clonedImage.GetPixel(i - 1, j + 1).B) / 4;
                                    // Both sides of the comparison come from clonedImage, so the
                                    // decision rests on original pixels, and only the replacement
                                    // value carries earlier results forward.
                                    multipleColours[i, j] = ColorSharpening1_2(
                                        colourCurrent,
                                        arrayTop,
                                        arrayTop2,
                                        arrayBottom,
                                        redTolerance,
                                        greenTolerance,
                                        blueTolerance,
                                        aTolerance);
                                    // Writing straight into imageProcessing is what lets the next
                                    // pixel's arrayTop2 see this result.
                                    imageProcessing.SetPixel(i, j, multipleColours[i, j]);
                                }
                            }
                            else
                            {
                                // This changes the outer loop counter itself, so the outer j++
                                // is added on top of this step.
                                j += 1;
                                // With Height 5 the interior rows are 1 to 3. The first outer pass
                                // handles rows 1 and 2 and the next handles row 3. j then becomes
                                // 4, the break skips the reverse pass, and the outer j++ ends the
                                // loop.
                                if (j >= clonedImage.Height - 1)
                                {
                                    break;
                                }
                                // Going right to left, the visited side of the pixel is on the
                                // right, so each neighbourhood below mirrors the forward pass.
                                // arrayTop uses right, upper-right, above and upper-left, and
                                // arrayBottom uses left, lower-left, below and lower-right.
                                for (int i = clonedImage.Width - 2; i > 0; i--)
                                {
                                    Color colourCurrent = clonedImage.GetPixel(i, j);
                                    arrayTop[0] = (clonedImage.GetPixel(i + 1, j).A + clonedImage.GetPixel(i + 1, j - 1).A +
                                            clonedImage.GetPixel(i, j - 1).A + clonedImage.GetPixel(i - 1, j - 1).A) / 4;
                                    arrayTop[1] = (clonedImage.GetPixel(i + 1, j).R + clonedImage.GetPixel(i + 1, j - 1).R +
                                            clonedImage.GetPixel(i, j - 1).R + clonedImage.GetPixel(i - 1, j - 1).R) / 4;
                                    arrayTop[2] = (clonedImage.GetPixel(i + 1, j).G + clonedImage.GetPixel(i + 1, j - 1).G +
                                            clonedImage.GetPixel(i, j - 1).G + clonedImage.GetPixel(i - 1, j - 1).G) / 4;
                                    arrayTop[3] = (clonedImage.GetPixel(i + 1, j).B + clonedImage.GetPixel(i + 1, j - 1).B +
                                            clonedImage.GetPixel(i, j - 1).B + clonedImage.GetPixel(i - 1, j - 1).B) / 4;
                                    arrayTop2[0] = (imageProcessing.GetPixel(i + 1, j).A + imageProcessing.GetPixel(i + 1, j - 1).A +
                                            imageProcessing.GetPixel(i, j - 1).A + imageProcessing.GetPixel(i - 1, j - 1).A) / 4;
                                    arrayTop2[1] = (imageProcessing.GetPixel(i + 1, j).R + imageProcessing.GetPixel(i + 1, j - 1).R +
                                            imageProcessing.GetPixel(i, j - 1).R + imageProcessing.GetPixel(i - 1, j - 1).R) / 4;
                                    arrayTop2[2] = (imageProcessing.GetPixel(i + 1, j).G + imageProcessing.GetPixel(i + 1, j - 1).G +
                                            imageProcessing.GetPixel(i, j - 1).G + imageProcessing.GetPixel(i - 1, j - 1).G) / 4;
                                    arrayTop2[3] = (imageProcessing.GetPixel(i + 1, j).B + imageProcessing.GetPixel(i + 1, j - 1).B +
                                            imageProcessing.GetPixel(i, j - 1).B + imageProcessing.GetPixel(i - 1, j - 1).B) / 4;
                                    arrayBottom[0] = (clonedImage.GetPixel(i - 1, j).A + clonedImage.GetPixel(i - 1, j + 1).A +
                                            clonedImage.GetPixel(i, j + 1).A + clonedImage.GetPixel(i + 1, j + 1).A) / 4;
                                    arrayBottom[1] = (clonedImage.GetPixel(i - 1, j).R + clonedImage.GetPixel(i - 1, j + 1).R +
                                            clonedImage.GetPixel(i, j + 1).R + clonedImage.GetPixel(i + 1, j + 1).R) / 4;
                                    arrayBottom[2] = (clonedImage.GetPixel(i - 1, j).G + clonedImage.GetPixel(i - 1, j + 1).G +
                                            clonedImage.GetPixel(i, j + 1).G + clonedImage.GetPixel(i + 1, j + 1).G) / 4;
                                    arrayBottom[3] = (clonedImage.GetPixel(i - 1, j).B + clonedImage.GetPixel(i - 1, j + 1).B +
                                            clonedImage.GetPixel(i, j + 1).B + clonedImage.GetPixel(i + 1, j + 1).B) / 4;
                                    multipleColours[i, j] = ColorSharpening1_2(
                                        colourCurrent,
                                        arrayTop,
                                        arrayTop2,
                                        arrayBottom,
                                        redTolerance,
                                        greenTolerance,
                                        blueTolerance,
                                        aTolerance);
                                    imageProcessing.SetPixel(i, j, multipleColours[i, j]);
                                }
                            }
                        }
                    }
                    // Only imageProcessing is saved, and the source file is left as it was.
                    imageProcessing.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);

                    MessageBox.Show("Image sharpening has been done.");
                }
                else
                {
                    MessageBox.Show("An archive directory must be supplied.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Writes an image that keeps only each pixel's blue channel, with red and green set to
        /// zero, and passes the blue values, flipped vertically and transposed, to a Graph before
        /// saving. It builds the output path from the same archive directory and name box as the
        /// sharpening handler, so both write to the same .jpg path.
        /// </summary>
        private void buttonOneColour_Click(object sender, EventArgs e)
        {
            try
            {
                string filename = "";
                string archive_directory = textBoxArchiveDirectory.Text.Trim();
                if (!string.IsNullOrWhiteSpace(archive_directory))
                {
                    filename = archive_directory;
                    string file = textBoxSharpenedFile.Text.Trim() + ".jpg";
                    filename = Path.Combine(filename, file);

                    int redTolerance = Convert.ToInt32(textBoxRedTolerance.Text.Trim());
                    int greenTolerance = Convert.ToInt32(textBoxGreenTolerance.Text.Trim());
                    int blueTolerance = Convert.ToInt32(textBoxBlueTolerance.Text.Trim());
                    int aTolerance = Convert.ToInt32(textBoxATolerance.Text.Trim());

                    using Bitmap clonedImage = (Bitmap)Bitmap.FromFile(textBoxFileToLoad.Text.Trim());
                    using Bitmap clonedImage1 = new Bitmap(clonedImage);
                    Matrix B0 = new Matrix(clonedImage.Width, clonedImage.Height);
                    Color[,] colourImage = new Color[clonedImage.Width, clonedImage.Height];
                    Matrix Mu1 = new Matrix(clonedImage.Width, clonedImage.Height);
                    for (int i = 0; i < clonedImage.Width; i++)
                    {
                        for (int j = 0; j < clonedImage.Height; j++)
                        {
                            B0[i, j] = clonedImage.GetPixel(i, j).B;
                            // Mu1 stores each column upside down, so image row 0 (the top) lands
                            // at index Height-1 and the bottom row lands at index 0.
                            Mu1[i, clonedImage.Height - 1 - j] = B0[i, j];
                            // The three-argument FromArgb sets red and green to 0, blue to the
                            // sampled value and alpha to 255.
                            colourImage[i, j] = Color.FromArgb(0, 0, (int)B0[i, j]);
                            clonedImage1.SetPixel(i, j, colourImage[i, j]);
                        }
                    }
                    Graph muPlot2 = new Graph();
                    double x0Min2 = 0.0;
                    double x0Max2 = clonedImage.Width;
                    double x1Min2 = 0.0;
                    double x1Max2 = clonedImage.Height;
                    double delta0 = 1.0;
                    double delta1 = 1.0;
                    // With both minima 0 and both deltas 1.0, count0 equals Width and count1
                    // equals Height, so a 640 by 480 image gives 640 and 480.
                    int count0 = Convert.ToInt32((x0Max2 - x0Min2) / delta0);
                    int count1 = Convert.ToInt32((x1Max2 - x1Min2) / delta1);
                    // Mu2 is indexed [y, x], the transpose of Mu1's [x, y] layout, so the loop
                    // below copies Mu1[k, m] into Mu2[m, k].
                    Matrix Mu2 = new Matrix(count1, count0);
                    Vector X0 = new Vector(count0);
                    Vector X2 = new Vector(count1);
                    for (int k = 0; k < count0; k++)
                    {
                        double x0 = x0Min2 + k * delta0;
                        X0[k] = x0;
                        for (int m = 0; m < count1; m++)
                        {
                            double x1 = x1Min2 + m * delta1;
                            // X2 is refilled with the same values 0..count1-1 on every pass of the
                            // outer loop.
                            X2[m] = x1;
                            Mu2[m, k] = Mu1[k, m];
                        }

                    }
                    muPlot2.Plot(Mu2, X0, X2, 7);
                    muPlot2.Fill(true, true, 16);
                    // The blue-only copy is saved only after plotting, so an exception from Plot
                    // or Fill means no file is written.
                    clonedImage1.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);

                    MessageBox.Show("Extracting blue has been done.");
                }
                else
                {
                    MessageBox.Show("An archive directory must be supplied.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Lets the user pick an elevation grid file and copies its full path into textBoxSRTMFile.
        /// Cancelling leaves the box as it was.
        /// </summary>
        private void buttonGetSRTMFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog1 = new OpenFileDialog
            {
                InitialDirectory = @"C:\",
                Title = "Browse Text Files",
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = "jpg",
                Filter = "Image Files(*.txt; *.asc;|*.txt; *.asc;)",
                FilterIndex = 2,
                RestoreDirectory = true,
                ReadOnlyChecked = true,
                ShowReadOnly = true
            };
            fileDialog1.ReadOnlyChecked = true;
            fileDialog1.ShowReadOnly = true;
            if (fileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxSRTMFile.Text = fileDialog1.FileName;
            }
        }
        /// <summary>
        /// Same dialog setup as the other pickers; the chosen path goes into textBoxTileTopLeft
        /// only when the dialog returns OK.
        /// </summary>
        private void buttonSelectTileTopLeft_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog2 = new OpenFileDialog
            {
                InitialDirectory = @"C:\",
                Title = "Browse Text Files",
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = "txt",
                Filter = "Image Files(*.txt; *.asc;|*.txt; *.asc;)",
                FilterIndex = 2,
                RestoreDirectory = true,
                ReadOnlyChecked = true,
                ShowReadOnly = true
            };
            fileDialog2.ReadOnlyChecked = true;
            fileDialog2.ShowReadOnly = true;
            if (fileDialog2.ShowDialog() == DialogResult.OK)
            {
                textBoxTileTopLeft.Text = fileDialog2.FileName;
            }
        }
        /// <summary>
        /// Same as the top-left picker, but the path goes into textBoxTileBottomLeft.
        /// </summary>
        private void buttonSelectTileBottomLeft_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog1 = new OpenFileDialog
            {
                InitialDirectory = @"C:\",
                Title = "Browse Text Files",
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = "txt",
                Filter = "Image Files(*.txt; *.asc;|*.txt; *.asc;)",
                FilterIndex = 2,
                RestoreDirectory = true,
                ReadOnlyChecked = true,
                ShowReadOnly = true
            };
            fileDialog1.ReadOnlyChecked = true;
            fileDialog1.ShowReadOnly = true;
            if (fileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxTileBottomLeft.Text = fileDialog1.FileName;
            }
        }
        /// <summary>
        /// Same as the top-left picker, but the path goes into textBoxTileTopRight.
        /// </summary>
        private void buttonSelectTileTopRight_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog2 = new OpenFileDialog
            {
                InitialDirectory = @"C:\",
                Title = "Browse Text Files",
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = "txt",
                Filter = "Image Files(*.txt; *.asc;|*.txt; *.asc;)",
                FilterIndex = 2,
                RestoreDirectory = true,
                ReadOnlyChecked = true,
                ShowReadOnly = true
            };
            fileDialog2.ReadOnlyChecked = true;
            fileDialog2.ShowReadOnly = true;
            if (fileDialog2.ShowDialog() == DialogResult.OK)
            {
                textBoxTileTopRight.Text = fileDialog2.FileName;
            }
        }
        /// <summary>
        /// Same as the top-left picker, but the path goes into textBoxTileBottomRight.
        /// </summary>
        private void buttonSelectTileBottomRight_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog1 = new OpenFileDialog
            {
                InitialDirectory = @"C:\",
                Title = "Browse Text Files",
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = "txt",
                Filter = "Image Files(*.txt; *.asc;|*.txt; *.asc;)",
                FilterIndex = 2,
                RestoreDirectory = true,
                ReadOnlyChecked = true,
                ShowReadOnly = true
            };
            fileDialog1.ReadOnlyChecked = true;
            fileDialog1.ShowReadOnly = true;
            if (fileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxTileBottomRight.Text = fileDialog1.FileName;
            }
        }

        /// <summary>
        /// Reads six header lines in fixed order (column count, row count, x origin, y origin, cell
        /// size, no-data value) and leaves sr on the first data line, so it must run before any
        /// rows are read. Labels are never checked: each value is taken by position as the last
        /// space-separated token, so "ncols    3601" with several spaces still gives 3601. A
        /// trailing space leaves an empty last token, and Convert then throws FormatException.
        /// </summary>
        private void readSRTMFileHeader(
            StreamReader sr,
            ref int nrows,
            ref int ncols,
            ref double xstart,
            ref double ystart,
            ref double pitch,
            ref int nodata)
        {
            char[] delimiterChars3 = { ' ' };
            //ncols
            string input3 = sr.ReadLine();//1st line-----ncols
            // If the file has fewer than six lines, ReadLine returns null and Split throws
            // NullReferenceException.
            string[] readText15 = input3.Split(delimiterChars3);
            string stringTemp75 = readText15[readText15.Length - 1].Trim();
            ncols = Convert.ToInt32(stringTemp75);
            //nrows
            string input2 = sr.ReadLine();//2nd line-----nrows
            string[] readText21 = input2.Split(delimiterChars3);
            string stringTemp76 = readText21[readText21.Length - 1].Trim();
            nrows = Convert.ToInt32(stringTemp76);
            //xstart
            string input = sr.ReadLine();//3rd line-----xllcorner
            string[] readText23 = input.Split(delimiterChars3);
            string stringTemp77 = readText23[readText23.Length - 1].Trim();
            // Coordinates and cell size are parsed with the invariant culture so a "." decimal
            // point works under any system locale, while the integer fields use the current
            // culture.
            xstart = Convert.ToDouble(stringTemp77, CultureInfo.InvariantCulture);
            //ystart
            string input1 = sr.ReadLine();//4th line-----yllcorner
            string[] readText22 = input1.Split(delimiterChars3);
            string stringTemp78 = readText22[readText22.Length - 1].Trim();
            ystart = Convert.ToDouble(stringTemp78, CultureInfo.InvariantCulture);
            //pitch
            string input4 = sr.ReadLine();//5th line-----cellsize
            string[] readText25 = input4.Split(delimiterChars3);
            string stringTemp79 = readText25[readText25.Length - 1].Trim();
            pitch = Convert.ToDouble(stringTemp79, CultureInfo.InvariantCulture);
            //nodata
            string input5 = sr.ReadLine();//6th line-----nodata_value
            string[] readText26 = input5.Split(delimiterChars3);
            string stringTemp80 = readText26[readText26.Length - 1].Trim();
            // A no-data value written with a fractional part, such as -9999.0, is rejected by
            // Convert.ToInt32 with a FormatException.
            nodata = Convert.ToInt32(stringTemp80);
        }
        /// <summary>
        /// Index 0 is the reference origin, and offsets are measured in multiples of span. Index 1
        /// must be 0.5 to 1.2 higher in y and within 0.5 in x. Index 3 must be 0.5 to 1.2 higher in
        /// x and within 0.5 in y. Index 2 must be 0.5 to 1.2 higher in both. With span 1 and origin
        /// (10, 40), origins (10, 41), (11, 41) and (11, 40) pass, while (10, 42) for index 1 fails
        /// the 1.2 limit.
        /// </summary>
        private bool checkFor4FileConsistency(
            double[] SRTMxstart,
            double[] SRTMystart,
            double span)
        {
            bool flag = true;
            // This first test only caps the size of each offset in either direction.
            if ((Math.Abs(SRTMystart[1] - SRTMystart[0]) > 1.2 * span) ||
                (Math.Abs(SRTMxstart[3] - SRTMxstart[0]) > 1.2 * span) ||
                (Math.Abs(SRTMxstart[1] - SRTMxstart[0]) > 0.5 * span) ||
                (Math.Abs(SRTMystart[3] - SRTMystart[0]) > 0.5 * span) ||
                (Math.Abs(SRTMystart[2] - SRTMystart[0]) > 1.2 * span) ||
                (Math.Abs(SRTMxstart[2] - SRTMxstart[0]) > 1.2 * span))
            {
                flag = false;
            }
            else if ((SRTMystart[1] - SRTMystart[0] < 0.5 * span) ||
                (SRTMxstart[1] - SRTMxstart[0] < -0.5 * span) ||
                (SRTMystart[3] - SRTMystart[0] < -0.5 * span) ||
                (SRTMxstart[3] - SRTMxstart[0] < 0.5 * span) ||
                (SRTMystart[2] - SRTMystart[0] < 0.5 * span) ||
                (SRTMxstart[2] - SRTMxstart[0] < 0.5 * span))
            {
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Compares only indices 0 and 1. Index 1 must lie 0.5 to 1.2 spans higher in y and within
        /// 0.5 spans in x, using the same two-stage upper and lower bounds as the four-file check.
        /// </summary>
        private bool checkFor2FileConsistencyLatitude(
            double[] SRTMxstart,
            double[] SRTMystart,
            double span)
        {
            bool flag = true;
            if ((Math.Abs(SRTMystart[1] - SRTMystart[0]) > 1.2 * span) ||
                (Math.Abs(SRTMxstart[1] - SRTMxstart[0]) > 0.5 * span))
            {
                flag = false;
            }
            else if ((SRTMystart[1] - SRTMystart[0] < 0.5 * span) ||
                (SRTMxstart[1] - SRTMxstart[0] < -0.5 * span))
            {
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Compares indices 0 and 3, so both arrays need at least four entries even though only two
        /// origins are used. Index 3 must lie 0.5 to 1.2 spans higher in x and within 0.5 spans in
        /// y.
        /// </summary>
        private bool checkFor2FileConsistencyLongitude(
            double[] SRTMxstart,
            double[] SRTMystart,
            double span)
        {
            bool flag = true;
            if ((Math.Abs(SRTMxstart[3] - SRTMxstart[0]) > 1.2 * span) ||
                (Math.Abs(SRTMystart[3] - SRTMystart[0]) > 0.5 * span))
            {
                flag = false;
            }
            else if ((SRTMystart[3] - SRTMystart[0] < -0.5 * span) ||
                (SRTMxstart[3] - SRTMxstart[0] < 0.5 * span))
            {
                flag = false;
            }
            return flag;
        }
    }
}
