using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;

namespace DrabeNo
{
    public partial class ExportForm : Form
    {
        private bool m_clear;
        private bool m_fill;
        private bool m_fillAndContour;
        private bool m_imageAdded;
        private Bitmap m_imageAnnotation;
        /// <summary>
        /// Crop fractions, ordered left, right, top, bottom, and passed to cropImage in that order.
        /// </summary>
        internal Vector m_cropParameters = new Vector(4);
        /// <summary>
        /// Opacity of the annotation image in percent; see the alpha row in AddImageAnnotation.
        /// </summary>
        private int m_imageBlend;
        /// <summary>
        /// Number of sub-cells per grid-cell edge in the colour map. A value of 0 or less draws no
        /// fill.
        /// </summary>
        private int m_fillSensitivity;
        /// <summary>
        /// Encoders in the order of the save dialogs' filter.
        /// </summary>
        private static readonly ImageFormat[] m_saveFormats = { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Tiff, ImageFormat.Gif, ImageFormat.Emf, ImageFormat.Bmp };
        /// <summary>
        /// Matrix of z-values
        /// </summary>
        Matrix z;
        /// <summary>
        /// Vector of x-values
        /// </summary>
        Vector xv;
        /// <summary>
        /// Vector of y-values
        /// </summary>
        Vector yv;
        /// <summary>
        /// Number of contour levels
        /// </summary>
        int nc;
        /// <summary>
        /// z, xv and yv stay null with this constructor.
        /// </summary>
        public ExportForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Constructor given the considered datasets
        /// </summary>
        /// <param name="heights">Matrix of heights</param>
        /// <param name="XData">Vector of x-values</param>
        /// <param name="YData">Vector of y-values</param>
        /// <param name="noContours">number of contours to be exported</param>
        public ExportForm(Matrix heights, Vector XData, Vector YData, int noContours)
        {
            InitializeComponent();
            z = new Matrix(heights);
            xv = new Vector(XData);
            yv = new Vector(YData);
            nc = noContours;
        }
        /// <summary>
        /// Flag for clearing the image
        /// </summary>
        public bool Clear
        {
            get
            {
                return m_clear;
            }
            set
            {
                m_clear = value;
            }
        }
        /// <summary>
        /// Flag for filling contours
        /// </summary>
        public bool Fill2
        {
            get
            {
                return m_fill;
            }
            set
            {
                m_fill = value;
            }
        }
        /// <summary>
        /// Picture box of contour map image
        /// </summary>
        public PictureBox ContourMapPictureBox
        {
            get
            {
                return pictureBoxContourMap;
            }
            set
            {
                pictureBoxContourMap = value;
            }
        }
        /// <summary>
        /// Sensitivity of interpolation functions
        /// </summary>
        public int FillSensitivity
        {
            get
            {
                return m_fillSensitivity;
            }
            set
            {
                m_fillSensitivity = value;
            }
        }
        /// <summary>
        /// Flag for filling 'all' contours (ie. including begin/end dummy contours)
        /// </summary>
        public bool FillAndContour
        {
            get
            {
                return m_fillAndContour;
            }
            set
            {
                m_fillAndContour = value;
            }
        }
        /// <summary>
        /// Signal if should fill the colour map
        /// </summary>
        /// <param name="fill">Fill colour map</param>
        /// <param name="fillAndContour">Add colou map and contours</param>
        /// <param name="fillSensitivity">Sensitivity of interpolation functions</param>
        public void Fill(bool fill, bool fillAndContour, int fillSensitivity)
        {
            // All three settings are replaced and take effect at the next AddContours.
            if (fill)
                m_fill = true;
            else
                m_fill = false;
            if (fillAndContour)
                m_fillAndContour = true;
            else
                m_fillAndContour = false;
            m_fillSensitivity = fillSensitivity;
        }
        /// <summary>
        /// Add image to be annotated.
        /// </summary>
        /// <param name="imageName">File name</param>
        /// <param name="imageToAdd">Bitmap type</param>
        /// <param name="blend">Blend parameter</param>
        public void AddImage(string imageName, Bitmap imageToAdd, int blend)
        {
            // The bitmap is held by reference, not copied, and is read on every redraw, so the
            // caller must not dispose it while the form can still redraw.
            m_imageAnnotation = imageToAdd;
            m_imageBlend = blend;
            m_imageAdded = true;
        }
        /// <summary>
        /// Truncate the number to 2 decimal places and convert to floating point.
        /// </summary>
        /// <param name="d">--- Value to truncate ---</param>
        /// <param name="exp">--- Exponent used for scaling ---</param>
        /// <returns>Converted number</returns>
        private static double Truncate_decimal_places2(double d, int exp)
        {
            // When |exp| > 1 the value is scaled by 10^(1 − exp), which matches the "*E(exp − 1)"
            // suffix from Calculate_exponent_string. Example: d 12500 with exp 4 gives 12.5, shown
            // beside "*E3". The "N" format rounds to NumberDecimalDigits places rather than
            // cutting digits off. A CultureInfo made with new is writable, which the next line
            // needs; a read-only culture would throw on that assignment.
            var numberFormatInfo = new CultureInfo("en-US", false).NumberFormat;
            numberFormatInfo.NumberDecimalDigits = 2;
            string Text_string;
            if (Math.Abs(exp) > 1)
            {
                if (exp > 0)
                    Text_string = (Math.Pow(10, 1 - exp) * d).ToString("N", numberFormatInfo);
                else
                    Text_string = (Math.Pow(10, 1 - exp) * d).ToString("N", numberFormatInfo);
            }
            else
                Text_string = d.ToString("N", numberFormatInfo);
            return Convert.ToDouble(Text_string, numberFormatInfo);
        }
        /// <summary>
        /// Convert the exponent used for scaling to a string. This is set up for
        /// Latex. 
        /// </summary>
        /// <param name="exp">Exponent</param>
        /// <returns>Exponent converted to a string</returns>
        private static string Calculate_exponent_string(int exp)
        {
            string exp_text = "";
            // Exponents −1, 0 and 1 give an empty string, matching the unscaled labels in
            // Truncate_decimal_places2. Any other exponent gives "*E" followed by exp − 1, so exp
            // −3 gives "*E-4".
            if (exp >= 0)
            {
                if (exp > 1)
                {
                    exp_text = "*E" + (exp - 1).ToString(CultureInfo.CurrentCulture);
                }
            }
            else
            {
                if (exp < -1)
                {
                    exp_text = "*E" + (exp - 1).ToString(CultureInfo.CurrentCulture);
                }
            }
            return exp_text;
        }
        /// <summary>
        /// Add vertical colour bar representing contour levels from z-min to z-max
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Z">Matrix of heights</param>
        /// <param name="Nc">Number of contour levels</param>
        public void AddColorBar(Graphics g, Matrix Z, int Nc)
        {
            int width, height;
            double wIndent = 30;
            width = pictureBoxColourBar.Width;
            height = pictureBoxColourBar.Height;
            Rectangle rtWall = new Rectangle(0, 0, width, height);
            SolidBrush brWall = new SolidBrush(Color.White);
            Pen pn = new Pen(Color.Black);
            g.FillRectangle(brWall, rtWall);
            double minZ = -10.0, maxZ = 10.0;
            // Without a matrix the scale runs from −10 to 10.
            if (Z != null)
            {
                minZ = Z.Min;
                maxZ = Z.Max;
            }
            double x_max_gpl_pixel = 0;
            double x_min_gpl_pixel = 0;
            double yCorner;
            // Each of the Nc bands is (height − 60) / Nc pixels tall, stacked upward from 30 px
            // above the bottom, and the bands fill the left half of the box (yCorner is width /
            // 2). Example: height 576 with Nc 10 gives 51.6, cast to 51 per rectangle.
            double dy = (height - 2 * wIndent) / Nc;
            yCorner = width / 2;
            Vector levels = CalculateContourLevels(minZ, maxZ, Nc);
            int cy = 0;
            // cy is the index of the first level at or above the middle of the range, and
            // CalculateColor paints that level yellow. Example: levels 2, 4, 6, 8 with middle 5
            // give cy = 2.
            if (levels[Nc - 1] < (minZ + maxZ) / 2)
                cy = Nc - 1;
            else
            {
                for (int i = 0; i < Nc; i++)
                    if (levels[i] >= (minZ + maxZ) / 2)
                    {
                        cy = i; break;
                    }
            }
            SolidBrush brHelp = new SolidBrush(Color.White);
            double yTop = height - wIndent;
            for (int c = 0; c < Nc; c++)
            {
                brHelp = new SolidBrush(CalculateColor(c, cy, Nc));
                x_min_gpl_pixel = 0;
                x_max_gpl_pixel = yTop - dy;
                Rectangle rt = new Rectangle((int)x_min_gpl_pixel, (int)x_max_gpl_pixel, (int)yCorner, (int)dy);
                g.FillRectangle(brHelp, rt);
                yTop = x_max_gpl_pixel;
            }
            int cScale = 8;
            int ihelp = 5;
            // Eight intervals give nine labelled ticks, from minZ at the bottom to maxZ at the
            // top. With height 576 they sit 64.5 px apart, and minZ 0 with maxZ 10 labels them 0,
            // 1.25, …, 10.
            double dy_scale = (height - 2 * wIndent) / cScale;
            int SmartLengthNumber = ihelp;
            // t is log10 of the larger magnitude, rounded to the nearest integer by
            // Convert.ToInt32 (halves go to even). Example: bounds −3000 and 12500 give log10
            // 12500 ≈ 4.10, so t = 4. If both bounds are 0, Log10 returns negative infinity and
            // Convert.ToInt32 throws OverflowException.
            int t = Convert.ToInt32(Math.Log10(Math.Max(Math.Abs(minZ), Math.Abs(maxZ))));
            SolidBrush brHelp2 = new SolidBrush(Color.Black);
            for (int c = 0; c <= cScale; c++)
            {
                double x1 = c * dy_scale;
                double val = (double)Truncate_decimal_places2((minZ + c * Math.Abs(maxZ - minZ) / cScale), t);
                SizeF mesSize = g.MeasureString(val.ToString(), Control.DefaultFont);
                g.DrawString(val.ToString(), Control.DefaultFont, brHelp2, 3 * width / 5, (float)(int)(wIndent + height - 2 * wIndent - x1 - mesSize.Height / 2));
                int x = 0;
                // A five-pixel tick is drawn at both the left and right edges for each label.
                g.DrawLine(pn, x, (int)(wIndent + height - 2 * wIndent - x1), x + SmartLengthNumber, (int)(wIndent + height - 2 * wIndent - x1));
                x += width;
                g.DrawLine(pn, x - SmartLengthNumber, (int)(wIndent + height - 2 * wIndent - x1), x, (int)(wIndent + height - 2 * wIndent - x1));
            }
            // include exponent here
            string exp_text = Calculate_exponent_string(t);
            SizeF exp_text_size = g.MeasureString(exp_text, Control.DefaultFont);
            g.DrawString(exp_text, Control.DefaultFont, brHelp2, width / 2 - (int)((double)exp_text_size.Width / 4), (float)(10));
        }
        /// <summary>
        /// Add horizontal colour bar representing contour levels from z-min to z-max
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Z">Matrix of heights</param>
        /// <param name="Nc">Number of contour levels</param>
        public void AddColorBar2(Graphics g, Matrix Z, int Nc)
        {
            int width, height;
            double wIndent = 30;
            width = pictureBoxColourBar2.Width;
            height = pictureBoxColourBar2.Height;
            Rectangle rtWall = new Rectangle(0, 0, width, height);
            SolidBrush brWall = new SolidBrush(Color.White);
            Pen pn = new Pen(Color.Black);
            g.FillRectangle(brWall, rtWall);
            double minZ = -10.0, maxZ = 10.0;
            if (Z != null)
            {
                minZ = Z.Min;
                maxZ = Z.Max;
            }
            double x_max_gpl_pixel = 0;
            double x_min_gpl_pixel = 0;
            double yCorner;
            // Bands are laid right to left, starting at width − 30 with the last level, so level 0
            // ends up leftmost. They fill the lower half of the box.
            double dy = (width - 2 * wIndent) / Nc;
            yCorner = height / 2;
            Vector levels = CalculateContourLevels(minZ, maxZ, Nc);
            int cy = 0;
            if (levels[Nc - 1] < (minZ + maxZ) / 2)
                cy = Nc - 1;
            else
            {
                for (int i = 0; i < Nc; i++)
                    if (levels[i] >= (minZ + maxZ) / 2)
                    {
                        cy = i; break;
                    }
            }
            SolidBrush brHelp = new SolidBrush(Color.White);
            double yTop = width - wIndent;
            for (int c = Nc - 1; c >= 0; c--)
            {
                brHelp = new SolidBrush(CalculateColor(c, cy, Nc));
                x_max_gpl_pixel = yCorner;
                x_min_gpl_pixel = yTop - dy;
                Rectangle rt = new Rectangle((int)x_min_gpl_pixel, (int)x_max_gpl_pixel, (int)dy, (int)yCorner);
                g.FillRectangle(brHelp, rt);
                yTop = x_min_gpl_pixel;
            }
            int cScale = 8;
            int ihelp = 5;
            double dy_scale = (width - 2 * wIndent) / cScale;
            int SmartLengthNumber = ihelp;
            int t = Convert.ToInt32(Math.Log10(Math.Max(Math.Abs(minZ), Math.Abs(maxZ))));
            SolidBrush brHelp2 = new SolidBrush(Color.Black);
            for (int c = 0; c <= cScale; c++)
            {
                double x1 = c * dy_scale;
                double val = (double)Truncate_decimal_places2((minZ + c * Math.Abs(maxZ - minZ) / cScale), t);
                SizeF mesSize = g.MeasureString(val.ToString(), Control.DefaultFont);
                // Labels are placed from the left (wIndent + x1) and tick marks from the right
                // (width − wIndent − x1). The spacing is equal, so both land on the same nine x
                // positions, and label c sits over the tick drawn at step 8 − c.
                g.DrawString(val.ToString(), Control.DefaultFont, brHelp2, (float)(int)(wIndent + x1 - mesSize.Width / 2), height / 4);
                int y = 0;
                g.DrawLine(pn, (int)(wIndent + width - 2 * wIndent - x1), y, (int)(wIndent + width - 2 * wIndent - x1), y + SmartLengthNumber);
                y += height;
                g.DrawLine(pn, (int)(wIndent + width - 2 * wIndent - x1), y - SmartLengthNumber, (int)(wIndent + width - 2 * wIndent - x1), y);
            }
            // include exponent here
            string  exp_text = Calculate_exponent_string(t);
            SizeF exp_text_size = g.MeasureString(exp_text, Control.DefaultFont);
            g.DrawString(exp_text, Control.DefaultFont, brHelp2, (float)(int)(5), height / 8);
        }
        /// <summary>
        /// Add the contours to the picture box, as well as 
        /// colourise the area inside the contours.
        /// </summary>
        /// <param name="z">Matrix of height function points</param>
        /// <param name="x">Vector of x-grid values</param>
        /// <param name="y">Vector of y-grid values</param>
        /// <param name="nc">Number of contour levels</param>
        public void AddContours(Matrix z, Vector x, Vector y, int nc)
        {
            // The map bitmap takes the picture box's current size, so any resize must happen
            // before this call; Point2D reads the same size.
            Bitmap bmp = new Bitmap(pictureBoxContourMap.Width, pictureBoxContourMap.Height);
            using Graphics g = Graphics.FromImage(bmp); 
            g.Clear(Color.White);
            // Drawing order sets the layering: the colour map first, contour lines over it only
            // when both flags are set, and the annotation image last, on top.
            if (m_fill)
            {
                AddXYColourXY(g, z, x, y, nc); // this colourises the colour map
                if (this.m_fillAndContour)
                    AddContours(g, z, x, y, nc);
            }
            else
            {
                AddContours(g, z, x, y, nc);
            }
            AddImageAnnotation(g);
            pictureBoxContourMap.Image?.Dispose();
            pictureBoxContourMap.Image = bmp;

            // Add colour bars to the graph

            Bitmap colourBarMap = new Bitmap(pictureBoxColourBar.Width, pictureBoxColourBar.Height);
            Bitmap colourBarMap2 = new Bitmap(pictureBoxColourBar2.Width, pictureBoxColourBar2.Height);
            using Graphics g1 =  Graphics.FromImage(colourBarMap);
            using Graphics g2 =  Graphics.FromImage(colourBarMap2);
            g1.Clear(Color.White);
            // Image is assigned before the bar is drawn. The drawing goes into the same Bitmap,
            // which the box shows when it next paints.
            pictureBoxColourBar.Image?.Dispose();
            pictureBoxColourBar.Image = colourBarMap;
            AddColorBar(g1, z, nc);
            g2.Clear(Color.White);
            pictureBoxColourBar2.Image?.Dispose();
            pictureBoxColourBar2.Image = colourBarMap2;   
            AddColorBar2(g2, z, nc);
        }
        /// <summary>
        /// Add the annotated image.
        /// </summary>
        /// <param name="g">------- Contour map graphics ---</param>
        public void AddImageAnnotation(Graphics g)
        {
            // SourceOver blends the picture with what is already in the bitmap instead of
            // replacing those pixels.
            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            // Only the alpha scale (row 4, column 4) differs from the identity. Each pixel's alpha
            // is multiplied by m_imageBlend / 100, so 40 draws the picture at 40 % of its own
            // opacity and 100 leaves it unchanged.
            float[][] ptsArray ={
                new float[] {1.0f, 0.0f,  0.0f,  0.0f,  0.0f}, // Red Channel scale factor
                new float[] {0.0f, 1.0f,  0.0f,  0.0f,  0.0f}, // Green channel scale factor 
                new float[] {0.0f, 0.0f,  1.0f,  0.0f,  0.0f}, // blue channel scale factor
                new float[] {0.0f, 0.0f,  0.0f,(float)m_imageBlend/100,  0.0f}, // alpha channel scale factor
                new float[] {0.0f, 0.0f,  0.0f,  0.0f,  1.0f}}; // translations
            ColorMatrix clrMatrix = new ColorMatrix(ptsArray); // [colour scale: red, scale: green, blue, alpha, translations.]
            using ImageAttributes imgAttributes = new ImageAttributes();
            imgAttributes.SetColorMatrix(clrMatrix,
            ColorMatrixFlag.Default,
            ColorAdjustType.Bitmap);

            if (m_imageAdded == true)
            {
                using Bitmap imageHelp = cropImage(m_imageAnnotation, m_cropParameters[0], m_cropParameters[1], m_cropParameters[2], m_cropParameters[3]);
                // The source rectangle covers the full size of m_imageAnnotation and the target is
                // the whole client area, so the picture is stretched over the map whatever its
                // aspect ratio.
                g.DrawImage(imageHelp,
                pictureBoxContourMap.ClientRectangle,
                0,  // starting x coordinate (source)
                0,  // starting y coordinate.
                m_imageAnnotation.Width,  // width of part to use of image
                m_imageAnnotation.Height, // height of part to use of image
                GraphicsUnit.Pixel,
                imgAttributes);
            }
        }
        /// <summary>
        /// Crop the image given limits.
        /// </summary>
        /// <param name="imageToCrop">Image to be cropped</param>
        /// <param name="leftBorder">Limit</param>
        /// <param name="rightBorder">Limit</param>
        /// <param name="topBorder">Limit</param>
        /// <param name="bottomBorder">Limit</param>
        /// <returns>Cropped image</returns>
        private Bitmap cropImage(Bitmap imageToCrop, double leftBorder, double rightBorder, double topBorder, double bottomBorder)
        {
            // Borders are fractions of the image size, measured inward from each side. Example:
            // width 500 with left 0.1 and right 0.2 gives left 50 and cropWidth 350.
            int left = (int)(leftBorder * imageToCrop.Width);
            int top = (int)(topBorder * imageToCrop.Height);
            int width = imageToCrop.Width;
            int height = imageToCrop.Height;

            int cropWidth = (int)((1.0 - leftBorder - rightBorder) * imageToCrop.Width);
            int cropHeight = (int)((1.0 - topBorder - bottomBorder) * imageToCrop.Height);

            Rectangle cropBox = new Rectangle(left, top, cropWidth, cropHeight);
            Rectangle otherBox = new Rectangle(0, 0, width, height);
            // The returned bitmap always has the input's width and height.
            Bitmap croppedImage = new Bitmap(imageToCrop, width, height);
            using Graphics g = Graphics.FromImage(croppedImage);
            g.DrawImage(imageToCrop, otherBox, cropBox, GraphicsUnit.Pixel);
            return croppedImage;
        }
        /// <summary>
        /// Perform distance interpolation inside quadrilateral issues.
        /// </summary>
        /// <param name="corner">Corner point (x, y).</param>
        /// <param name="zmn">z-value at bottom left corner (x=0, y=0)</param>
        /// <param name="zmnp">z-value at the bottom right corner (x=0, y=n)</param>
        /// <param name="zmpnp">z-value at the top right corner (x=0, y=n)</param>
        /// <param name="zmpn">z-value at the top left corner (x=0, y=n)</param>
        /// <param name="Pt0">Corner of the form  (x_0, y_0)</param>
        /// <param name="Pt1">Corner of the form  (x_0, y_1)</param>
        /// <param name="Pt2">Corner of the form  (x_1, y_1)</param>
        /// <param name="Pt3">Corner of the form  (x_1, y_0)</param>
        /// <returns>Interpolated value</returns>
        public double Calculate_square_interpolated_value(Vector corner, double zmn, double zmnp, double zmpnp, double zmpn,
        Vector Pt0, Vector Pt1, Vector Pt2, Vector Pt3)
        {
            Vector P0 = new Vector(2);
            P0[0] = Pt0[0]; P0[1] = zmn;
            Vector P1 = new Vector(2);
            P1[0] = Pt3[0]; P1[1] = zmpn;

            // Two passes run along x at corner[0]: one on the edge through Pt0 and Pt3, one on the
            // edge through Pt1 and Pt2. A final pass runs along y at corner[1] between their two
            // results.
            double temp_value1 = P0.LinearInterpolation(P1, corner[0]);

            Vector P2 = new Vector(2);
            P2[0] = Pt1[0]; P2[1] = zmnp;
            Vector P3 = new Vector(2);
            P3[0] = Pt2[0]; P3[1] = zmpnp;

            double temp_value2 = P2.LinearInterpolation(P3, corner[0]);
            Vector P4 = new Vector(2);
            P4[0] = Pt0[1]; P4[1] = temp_value1;
            Vector P5 = new Vector(2);
            P5[0] = Pt1[1]; P5[1] = temp_value2;

            return P4.LinearInterpolation(P5, corner[1]);
        }
        /// <summary>
        /// Add colourmap in range from minimum to maximum
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="z">Matrix of function values</param>
        /// <param name="X">Vector of x-values </param>
        /// <param name="Y">Vector of y-values </param>
        /// <param name="Nc">Number of colour contour levels</param>
        public void AddXYColourXY(Graphics g, Matrix z,
        Vector X, Vector Y,
        int Nc)
        {
            double minZ = z.Min, maxZ = z.Max;
            double minX = X.Min, minY = Y.Min;
            double maxX = X.Max, maxY = Y.Max;
            Vector levels = CalculateContourLevels(minZ, maxZ, Nc);
            PointF[] point = new PointF[4];
            SolidBrush brush = new SolidBrush(Color.White);

            int cy = 0;
            if (levels[Nc - 1] < (minZ + maxZ) / 2)
                cy = Nc - 1;
            else
            {
                for (int i = 0; i < Nc; i++)
                    if (levels[i] >= (minZ + maxZ) / 2)
                    {
                        cy = i;
                        break;
                    }
            }
            int divisor = m_fillSensitivity;
            // Grid spacing comes from the first and last X and Y values over Ncols − 1 and Nrows −
            // 1 steps, so X must run along the columns and Y along the rows, both evenly spaced.
            // Example: Y from 0 to 10 with 6 rows gives dy 2, and firsti 0 with lasti 5 covers the
            // 5 rows of cells.
            double dy = 1.0 / (z.Nrows - 1) * (Y[Y.Dim - 1] - Y[0]);
            double dx = 1.0 / (z.Ncols - 1) * (X[X.Dim - 1] - X[0]);
            int firsti = (int)((minY - Y[0]) / dy), lasti = (int)((maxY - Y[0]) / dy);
            int firstj = (int)((minX - X[0]) / dx), lastj = (int)((maxX - X[0]) / dx);
            for (int i = firsti; i < lasti; i++)  // y loop
            {
                // calculate current value of y
                double yValue = minY + (i - firsti) * dy;
                for (int j = firstj; j < lastj; j++)  // x loop
                {
                    // calculate current value of x
                    double xValue = minX + (j - firstj) * dx;
                    // Each grid cell is split into divisor × divisor sub-cells, each filled as one
                    // polygon, so divisor 4 draws 16 polygons per cell. Inside the cell, k steps
                    // along x and l steps along y.
                    for (int k = 0; k < divisor; k++)  // y loop
                    {
                        for (int l = 0; l < divisor; l++)  // x loop
                        {
                            double xValue_help = (double)k / (double)divisor * dx;
                            double yValue_help = (double)l / (double)divisor * dy;
                            double xValue2_help = (double)(k + 1) / (double)divisor * dx;
                            double yValue2_help = (double)(l + 1) / (double)divisor * dy;

                            point[0] = Point2D(xValue + xValue_help, yValue + yValue_help, minX, maxX, minY, maxY);
                            point[1] = Point2D(xValue + xValue_help, yValue + yValue2_help, minX, maxX, minY, maxY);
                            point[2] = Point2D(xValue + xValue2_help, yValue + yValue2_help, minX, maxX, minY, maxY);
                            point[3] = Point2D(xValue + xValue2_help, yValue + yValue_help, minX, maxX, minY, maxY);

                            Vector P0 = new Vector(2); P0[0] = xValue; P0[1] = yValue;
                            Vector P1 = new Vector(2); P1[0] = xValue; P1[1] = yValue + dy;
                            Vector P2 = new Vector(2); P2[0] = xValue + dx; P2[1] = yValue + dy;
                            Vector P3 = new Vector(2); P3[0] = xValue + dx; P3[1] = yValue;
                            Vector corner = new Vector(2);
                            corner[0] = xValue + xValue_help;
                            corner[1] = yValue + yValue_help;
                            // Each sub-cell takes a single colour, from the value at its lowest-x,
                            // lowest-y corner (corner), not from an average over its area.
                            double temp_value = Calculate_square_interpolated_value(corner, z[i, j], z[i + 1, j], z[i + 1, j + 1], z[i, j + 1], P0, P1, P2, P3);
                            int colour_level = 0;
                            // A value above every level takes the top colour Nc − 1. Example: with
                            // levels 2, 4, 6, 8, the value 1 gives index 0, 5 gives 2 and 9 gives
                            // 3.
                            colour_level = Nc - 1;
                            for (int c = 0; c < Nc; c++)
                                if (levels[c] >= temp_value) { colour_level = c; break; }
                            brush = new SolidBrush(CalculateColor(colour_level, cy, Nc));
                            g.FillPolygon(brush, point);
                            brush.Dispose();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add Contours
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="X">Vector of x-values </param>
        /// <param name="Y">Vector of y-values </param>
        /// <param name="Nc">Number of colour contour levels</param>
        /// <param name="z">Matrix of function values</param>
        public void AddContours(Graphics g, Matrix z,
        Vector X, Vector Y,
        int nc)
        {
            // Fewer than one level, or fewer than two rows or columns, throws
            // InvalidOperationException, because there would be no cell to trace.
            if (nc < 1 || (z.Nrows < 2 || z.Ncols < 2))
                throw new InvalidOperationException("The number of contours was less than one or a dimension of the matrix was less than two");
            int rows = z.Nrows, cols = z.Ncols;
            double maxZ = z.Max;
            double minZ = z.Min;
            double maxX = X.Max;
            double minX = X.Min;
            double maxY = Y.Max;
            double minY = Y.Min;
            // A range within nc × ZeroTolerance is treated as flat and no lines are drawn.
            if (Math.Abs(maxZ - minZ) <= nc * Matrix.ZeroTolerance)
                return;

            Vector levels = CalculateContourLevels(minZ, maxZ, nc);
            int starti = 0, startj = 0, starts = 0;
            // There is one visited flag per level per cell, so each level is traced independently
            // of the others.
            int[,,] square_visited = new int[nc, rows - 1, cols - 1];
            for (int c = 0; c < nc; c++)
                for (int i = 0; i < (rows - 1); i++)
                    for (int j = 0; j < (cols - 1); j++)
                        square_visited[c, i, j] = 0;
            for (int c = 0; c < nc; c++)
            {
                bool try_again = false;
                do
                {
                    // The do-loop stops only when FindContourStart finds no unvisited cell with a
                    // crossing side for this level. Each traced contour must therefore mark cells
                    // in square_visited[c, ...] for the loop to move on.
                    try_again = FindContourStart(z, square_visited, c, levels[c], ref starti, ref startj, ref starts);
                    if (try_again)
                    {
                        // The Series serves only as a list of (x, y) points and is not added to a
                        // chart here.
                        System.Windows.Forms.DataVisualization.Charting.Series new_series
                        = new System.Windows.Forms.DataVisualization.Charting.Series();
                        ConstructContour(new_series, X, Y, z, square_visited, levels[c], c, starti, startj, starts);
                        AddContourSeries(new_series, "Line", g, c, levels, nc, minX, maxX, minY, maxY, minZ, maxZ);

                    }
                } while (try_again);
            }

        }
        /// <summary>
        /// Calculate contour levels from minimum Z value to maximum Z value.
        /// </summary>
        /// <param name="minZ">Minimum z-value</param>
        /// <param name="maxZ">Maximum z-value</param>
        /// <param name="Nc">Number of contour levels</param>
        /// <returns>Vector of contour levels</returns>
        internal static Vector CalculateContourLevels(double minZ, double maxZ, int Nc)
        {
            // The Nc levels lie strictly inside the range at equal steps of (maxZ - minZ) / (Nc +
            // 1), so no level equals minZ or maxZ. Example: minZ 0, maxZ 10 and Nc 4 give 2, 4, 6,
            // 8.
            Vector contourLevels = new Vector(Nc);
            for (int c = 0; c < Nc; c++)
                contourLevels[c] = (minZ + (c + 1) * (maxZ - minZ) / ((double)Nc + 1));
            return contourLevels;
        }
        /// <summary>
        /// Calculate colour in colour gradient
        /// </summary>
        /// <param name="c_">Current index</param>
        /// <param name="cy">Colour change index</param>
        /// <param name="Nc">Number of colour colour levels</param>
        /// <returns></returns>
        internal static Color CalculateColor(int c_, int cy, int Nc)
        {
            int i = 0;
            // i is c_ modulo Nc. An Nc of zero throws DivideByZeroException.
            Math.DivRem(c_, Nc, out i);
            Color helpColor;
            // Up to cy, red and green rise as 255·i/cy and blue falls as 255·(cy−i)/cy, going from
            // blue (0,0,255) at i = 0 to yellow (255,255,0) at cy. Above cy, red stays 255, green
            // falls as 255·(Nc−i)/(Nc−cy) and blue rises as 255·(i−cy)/(Nc−cy). Example: with Nc 4
            // and cy 2, i = 3 gives 127.5 for green and blue, which Convert.ToByte rounds to 128.
            // The cy == 0 branch avoids dividing by zero, and Nc − cy is at least 1 while cy < Nc.
            if (i <= cy)
            {
                if (cy == 0)
                    helpColor = Color.FromArgb(0, 0, 255);
                else
                    helpColor = Color.FromArgb(Convert.ToByte(255 * Convert.ToDouble(i) / (cy)),
                    Convert.ToByte(255 * Convert.ToDouble(i) / (cy)), Convert.ToByte(255 * Convert.ToDouble(cy - i) / (cy)));
            }
            else
                helpColor = Color.FromArgb(255, Convert.ToByte(255 * Convert.ToDouble(Nc - i) / (Nc - cy)), Convert.ToByte(255 * Convert.ToDouble(i - cy) / (Nc - cy)));
            return helpColor;
        }
        /// <summary>
        /// Convert the 2d point in space from a X- and Y- range to a pixel point
        /// </summary>
        /// <param name="x">X coordinate point</param>
        /// <param name="y">Y coordinate point</param>
        /// <param name="minX">Minimum X value</param>
        /// <param name="maxX">Maximum X value</param>
        /// <param name="minY">Minimum Y value</param>
        /// <param name="maxY">Maximum Y value</param>
        /// <returns>Point</returns>
        public PointF Point2D(double x, double y, double minX, double maxX, double minY, double maxY)
        {
            PointF helpPoint = new PointF();
            double helpX = maxX - minX;
            double helpY = maxY - minY;
            // x maps linearly onto 0 to width, and y is flipped so that maxY is at the top.
            // Example: a 0–10 range on a 711 × 576 box maps (5, 2.5) to (355.5, 432). A zero-width
            // range divides by zero and yields infinite or NaN coordinates instead of throwing.
            helpPoint.X = (float)((x - minX) * ContourMapPictureBox.Width / helpX);
            helpPoint.Y = (float)((helpY - (y - minY)) * ContourMapPictureBox.Height / helpY);
            return helpPoint;
        }
        /// <summary>
        /// Add the series to the graphics object.
        /// </summary>
        /// <param name="new_series">Contour points presented as a series, so results can be smoothed etc.</param>
        /// <param name="style">Plot style of the contour</param>
        /// <param name="g">Graphics object</param>
        /// <param name="c">Contour Level number</param>
        /// <param name="levels">Vector of contour levels</param>
        /// <param name="Nc">Number of contour levels</param>
        /// <param name="minX">Min X value</param>
        /// <param name="maxX">Max X value</param>
        /// <param name="minY">Min Y Value</param>
        /// <param name="maxY">Max Y value</param>
        /// <param name="minZ">Min Z value</param>
        /// <param name="maxZ">Max Z Value</param>
        private void AddContourSeries(Series new_series, string style, Graphics g,
int c, Vector levels, int Nc,
double minX, double maxX, double minY, double maxY, double minZ, double maxZ)
        {
            Pen pen;
            // Over the colour map lines are drawn black; otherwise each line gets its level's
            // colour.
            if (m_fill == true)
                pen = new Pen(Color.Black);
            else
            {
                int cy = 0;
                for (int i = 0; i < Nc; i++)
                    if (levels[i] >= (minZ + maxZ) / 2)
                    {
                        cy = i;
                        break;
                    }
                pen = new Pen(CalculateColor(c, cy, Nc));
            }
            // n points draw n − 1 segments, so a series with a single point draws nothing.
            for (int p = 0; p < (new_series.Points.Count - 1); p++)
            {
                double xValue = (double)new_series.Points[p].XValue;
                double yValue = (double)new_series.Points[p].YValues[0];
                // Points are clamped to the data range so that nothing maps outside the bitmap.
                if (new_series.Points[p].XValue < minX)
                    xValue = minX;
                if (new_series.Points[p].XValue > maxX)
                    xValue = maxX;
                if (new_series.Points[p].YValues[0] < minY)
                    yValue = minY;
                if (new_series.Points[p].YValues[0] > maxY)
                    yValue = maxY;
                PointF pixelPoint1 = Point2D(xValue, yValue, minX, maxX, minY, maxY);
                if (style == "Point")
                {
                    g.DrawRectangle(pen, Convert.ToInt32(pixelPoint1.X), Convert.ToInt32(pixelPoint1.Y), 1, 1);
                }
                xValue = new_series.Points[p + 1].XValue;
                yValue = new_series.Points[p + 1].YValues[0];
                if (new_series.Points[p + 1].XValue < minX)
                    xValue = minX;
                if (new_series.Points[p + 1].XValue > maxX)
                    xValue = maxX;
                if (new_series.Points[p + 1].YValues[0] < minY)
                    yValue = minY;
                if (new_series.Points[p + 1].YValues[0] > maxY)
                    yValue = maxY;
                PointF pixelPoint2 = Point2D(xValue, yValue, minX, maxX, minY, maxY);
                // AddContours always passes "Line".
                if (style == "Line")
                {
                    g.DrawLine(pen, pixelPoint1, pixelPoint2);
                }
                else
                {
                    if (p < new_series.Points.Count - 2)
                        g.DrawRectangle(pen, Convert.ToInt32(pixelPoint2.X), Convert.ToInt32(pixelPoint2.Y), 1, 1);
                }
            }
        }
        /// <summary>
        /// Routine to find a contour start point, searching from [0][0] in a north easterly direction,
        /// for a particular level.
        /// </summary>
        /// <param name="Z">Matrix of z-values</param>
        /// <param name="square_visited">Flags for visited squares</param>
        /// <param name="c">Index of contour level</param>
        /// <param name="level">Level value</param>
        /// <param name="starti">Starting i-position</param>
        /// <param name="startj">Starting j-position</param>
        /// <param name="starts">Starting square dirctecion</param>
        /// <returns></returns>
        internal static bool FindContourStart(Matrix Z, int[,,] square_visited, int c, double level, ref int starti, ref int startj, ref int starts)
        {
            // Cells are scanned row by row from (0, 0), skipping visited ones, and each cell's
            // sides are checked from 0 to 3. The first side whose end values bracket the level,
            // ends included, becomes starts. The method returns false when no such cell remains.
            int rows = Z.Nrows, cols = Z.Ncols;
            bool found = false;
            // find a starting point for the contour

            for (int i = 0; i < (rows - 1) && !found; i++)
                for (int j = 0; j < (cols - 1) && !found; j++)
                {
                    if (square_visited[c, i, j] == 0)
                    {
                        // now work anti-clockwise around element working i+1,j, then i+1,j+1, then i,j+1 then come back to i,j.
                        int[] isquare = { i, i, i + 1, i + 1, i };
                        int[] jsquare = { j, j + 1, j + 1, j, j };
                        for (int s = 0; s < 4 && !found; s++)
                        {
                            int sPlus1;
                            if (s < 3)
                                sPlus1 = s + 1;
                            else
                                sPlus1 = 0;
                            if (level >= Math.Min(Z[isquare[s], jsquare[s]], Z[isquare[sPlus1], jsquare[sPlus1]]) && level <= Math.Max(Z[isquare[s], jsquare[s]],
                           Z[isquare[sPlus1], jsquare[sPlus1]]))
                            {
                                // we have found a starting position
                                starti = i; startj = j; starts = s;
                                found = true;
                                break;
                            }
                        }
                    }
                }
            return found;
        }
        /// <summary>
        /// Construct contour by jumping between adjacent square pairs, along their common side, calculating
        /// intermediate contour points.
        /// </summary>
        /// <param name="new_series">New series replacing points by smoother points</param>
        /// <param name="X">Vector of x-values</param>
        /// <param name="Y">Vector of y-values</param>
        /// <param name="Z">Matrix of z-values</param>
        /// <param name="square_visited">Flags for visited squares</param>
        /// <param name="level">Contour level</param>
        /// <param name="c">Index of contour level</param>
        /// <param name="starti">Starting i-position</param>
        /// <param name="startj">Starting j-position</param>
        /// <param name="starts">Starting square dirctecion</param>
        internal static void ConstructContour(Series new_series, Vector X, Vector Y, Matrix Z, int[,,] square_visited, double level, int c, int starti, int startj, int starts)
        {
            int rows = Z.Nrows, cols = Z.Ncols;
            // Start by making a line starting from a side of the square on which the contour 
            // direction based upon the j-direction . The start point calculated from linear 
            // interpolation. The direction is anti-clockwise. 

            // set up the paramters p.
            Vector p = new Vector(3);
            p[0] = 1.0;
            Vector unit_p = p.UnitVector;

            // we need from the start, the end for the line which is the start 
            // point plus unit value times a step length h. Go from 0 to 2 pi
            // check first that we are not on the edge of the array x if so, then set edge =1

            // find the start point of the contour difference between geometric angles from the X,Y variables and 
            // angles from i,j values.
            int[] isquare = { starti, starti, starti + 1, starti + 1, starti };
            int[] jsquare = { startj, startj + 1, startj + 1, startj, startj };

            // here we need to find the start point, which is the level found on a the bounding side determined
            // by start_s

            int skPlus1 = (starts < 3) ? starts + 1 : 0;
            double interpolation;
            // As in CalculateExitPoint, a flat side puts the start on corner skPlus1 rather than
            // dividing by a near-zero difference. Example: corner values 2 and 6 with level 5 give
            // interpolation 0.75, so with X running from 0 to 1 the start x is 0.75.
            if (Math.Abs(Z[isquare[skPlus1], jsquare[skPlus1]] - Z[isquare[starts], jsquare[starts]]) < Matrix.ZeroTolerance)
                interpolation = 1.0;
            else
                interpolation = (level - Z[isquare[starts], jsquare[starts]]) / (Z[isquare[skPlus1], jsquare[skPlus1]] - Z[isquare[starts], jsquare[starts]]);

            Vector start_point = new Vector(3);
            // Columns (j) index X and rows (i) index Y.
            start_point[0] = (X[jsquare[starts]] + (interpolation) * (X[jsquare[skPlus1]] - X[jsquare[starts]]));
            start_point[1] = (Y[isquare[starts]] + (interpolation) * (Y[isquare[skPlus1]] - Y[isquare[starts]]));
            DataPoint new_point = new DataPoint((double)start_point[0], (double)start_point[1]);
            new_series.Points.Add(new_point);
            bool keep_going = false;
            do
            {
                keep_going = false;
                //determine whether square contains the level
                //now work anti-clockwise around element working i+1,j, then i+1,j+1, then i,j+1 then come back to i,j.
                int[] sinfo = new int[4]; int ss = 0;
                int[] sinfo2 = new int[4]; int ss2 = 0;
                int[] sinfo3 = new int[4]; int ss3 = 0;
                int[] isquare2 = { starti, starti, starti + 1, starti + 1 };
                int[] jsquare2 = { startj, startj + 1, startj + 1, startj };
                for (int s = 0; s < 4; s++)
                {
                    int sPlus1 = 0;
                    if (s < 3)
                        sPlus1 = s + 1;
                    // A side carries the level when the level lies between its two corner values,
                    // ends included. A level equal to a corner value therefore matches both sides
                    // that meet at that corner. The entry side starts is skipped, so the walk
                    // never leaves through the side it came in by.
                    if (level >= Math.Min(Z[isquare2[s], jsquare2[s]], Z[isquare2[sPlus1], jsquare2[sPlus1]])
                        && level <= Math.Max(Z[isquare2[s], jsquare2[s]],
                        Z[isquare2[sPlus1], jsquare2[sPlus1]]) && s != starts)
                    {
                        keep_going = true;
                        // what is the next i,j on the square?
                        int iadj = 0, jadj = 0;
                        int sadj = 0;
                        AdjacentSquareIndices(starti, startj, s, out iadj, out jadj, out sadj);
                        // check if this adjacent square exists and has not been visited if it has not, 
                        // calculate start.
                        if ((iadj) >= 0 && iadj < (rows - 1) && jadj >= 0 && jadj < (cols - 1))
                        {
                            if (square_visited[c, iadj, jadj] == 1)
                            {
                                sinfo[s] = 1; ss += 1;
                            }
                            else
                            {
                                sinfo2[s] = 1; ss2 += 1;
                            }
                        }
                        else
                        {
                            sinfo3[s] = 1; ss3 += 1;
                        }
                    }
                }
                // keep_going is true only if some side other than the entry side carries the
                // level. The current cell is marked visited only in that case.
                if (keep_going)
                {
                    // need to set the current square as visited. After this, we have to check 
                    // if we can go through twice, though. use logic.
                    square_visited[c, starti, startj] = 1;
                    // Routes are tried in this order: an unvisited neighbour continues the walk, a
                    // visited neighbour adds one last point and stops, and a side on the grid edge
                    // adds its point and stops.
                    if (ss2 > 0)  // we can go through an unvisited route
                    {
                        int s
                        = 0;
                        start_point = CalculateExitPoint(Z, X, Y, start_point, level, isquare2, jsquare2, sinfo2, ref s);
                        // then calculate the new point somehow and add it to the series if it is to be plotted.
                        DataPoint new_point1 = new DataPoint(start_point[0], start_point[1]);
                        new_series.Points.Add(new_point1);
                        // starts becomes the shared side as seen from the new cell, so the next
                        // pass excludes it as the entry side.
                        AdjacentSquareIndices(starti, startj, s, out starti, out startj, out starts);
                    }
                    else if (ss > 0)  // we can go through a visited route.
                    {
                        // calculate the actual start point on the new square to frame a line between the 
                        // two
                        int s = 0;
                        start_point = CalculateExitPoint(Z, X, Y, start_point, level, isquare2, jsquare2, sinfo, ref s);
                        DataPoint new_point1 = new DataPoint(start_point[0], start_point[1]);
                        new_series.Points.Add(new_point1);
                        keep_going = false;   // ! at the moment we are stopping the construction of the contour once visited.
                    }
                    else
                    {
                        // we cannot go through visited routes and the point is along the edge line, so stop.
                        int s = 0;
                        start_point = CalculateExitPoint(Z, X, Y, start_point, level, isquare2, jsquare2, sinfo3, ref s);// determine exit point and add it to the series
                        DataPoint new_point1 = new DataPoint(start_point[0], start_point[1]);
                        new_series.Points.Add(new_point1);
                        // then stop
                        keep_going = false;
                    }
                }

            } while (keep_going);
        }
        /// <summary>
        /// Calculate an exit point as well.
        /// </summary>
        /// <param name="Z">Matrix of z-values</param>
        /// <param name="X">Vector of x-values</param>
        /// <param name="Y">Vector of y-values</param>
        /// <param name="start">Starting sq direction</param>
        /// <param name="level">Value of level</param>
        /// <param name="isquare2">i-coordinates of square</param>
        /// <param name="jsquare2">j-coordinates of square</param>
        /// <param name="validity_index">Validity flags for computed square</param>
        /// <param name="s_end">Ending square direction</param>
        /// <returns></returns>
        private static Vector CalculateExitPoint(Matrix Z, Vector X, Vector Y, Vector start, double level, int[] isquare2, int[] jsquare2, int[] validity_index, ref int s_end)
        {
            // Starting far below zero makes the first valid side always win. A later side replaces
            // it only when its crossing is strictly farther from the entry point. With several
            // crossing sides the farthest crossing is taken, and ties keep the lower side number.
            // If no side is flagged, exit is returned as created and s_end keeps its value, so
            // callers pass only arrays with at least one flag set.
            double maxmodulus = -1e12;
            double interpolation = 1.0;
            Vector exit = new Vector(3);
            for (int s = 0; s < 4; s++)
            {
                int sk = (s < 3) ? s + 1 : 0;
                if (validity_index[s] == 1)
                {
                    Vector newpoint = new Vector(3);
                    // A flat side, with corner values within ZeroTolerance of each other, gives
                    // interpolation 1.0 and places the point on corner sk.
                    if (Math.Abs(Z[isquare2[sk], jsquare2[sk]] - Z[isquare2[s], jsquare2[s]]) < Matrix.ZeroTolerance)
                        interpolation = 1.0;
                    else
                        interpolation = (level - Z[isquare2[s], jsquare2[s]]) / (Z[isquare2[sk], jsquare2[sk]] - Z[isquare2[s], jsquare2[s]]);
                    newpoint[0] = (X[jsquare2[s]] + (interpolation) * (X[jsquare2[sk]] - X[jsquare2[s]]));
                    newpoint[1] = (Y[isquare2[s]] + (interpolation) * (Y[isquare2[sk]] - Y[isquare2[s]]));
                    double modulus = (start - newpoint).Modulus;
                    if (modulus > maxmodulus)
                    {
                        s_end = s;
                        maxmodulus = modulus;
                        exit[0] = newpoint[0];
                        exit[1] = newpoint[1];
                    }
                }
            }
            return exit;
        }
        /// <summary>
        /// Perform square adjacent arithmetic. Essentially this gets round the issue that 
        /// the coordinate system is back to front with the c# x indicies on the rhs.
        /// </summary>
        /// <param name="iseries">Current series</param>
        /// <param name="jseries">Current series</param>
        /// <param name="s">Current Square direction</param>
        /// <param name="iadj">Adjacent square direction (new)</param>
        /// <param name="jadj">Adjacent square direction (new)</param>
        /// <param name="sadj">Adjacent square direction (new)</param>
        private static void AdjacentSquareIndices(int iseries, int jseries, int s, out int iadj, out int jadj, out int sadj)
        {
            iadj = 0;
            jadj = 0;
            sadj = 0;
            // Sides are numbered by the corners they join: side 0 joins (i,j)-(i,j+1), side 1
            // joins (i,j+1)-(i+1,j+1), side 2 joins (i+1,j+1)-(i+1,j) and side 3 joins
            // (i+1,j)-(i,j). Side s of one cell is side (s+2) mod 4 of the cell across it, and
            // that is what sadj returns. Example: leaving (3,4) through side 1 enters (3,5)
            // through side 3. The returned indices may be -1 or past the last cell, so callers
            // must range-check them.
            switch (s)
            {
                case 0:
                    iadj = (iseries - 1); jadj = (jseries); sadj = 2; break;
                case 1:
                    iadj = (iseries); jadj = (jseries + 1); sadj = 3; break;
                case 2:
                    iadj = (iseries + 1); jadj = (jseries); sadj = 0; break;
                case 3:
                    iadj = (iseries); jadj = (jseries - 1); sadj = 1; break;
            }
        }
        
        private void labelImageHeight_Click(object sender, EventArgs e)
        {

        }

        private void buttonResize_Click(object sender, EventArgs e)
        {
            // Bad numbers, a failed redraw, and data left null by the parameterless constructor
            // all end in the catch and are shown in a message box.
            try
            {
                // Allow user to resize image.
                pictureBoxContourMap.Height = Convert.ToInt32(textBoxImageHeight.Text.Trim());
                pictureBoxContourMap.Width = Convert.ToInt32(textBoxImageWidth.Text.Trim());
                pictureBoxContourMap.Refresh();
                // The map is redrawn rather than scaled, since AddContours sizes its bitmaps from
                // the picture boxes.
                this.AddContours(z, xv, yv, nc);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// Save contour image as a file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSaveContours_Click(object sender, EventArgs e)
        {
            try
            {
                string file;
                SaveFileDialog saveFileDialog_Image = new SaveFileDialog();
                saveFileDialog_Image.Filter = "PNG files (*.png) | *.png | JPEG files (*.jpeg) | *.jpeg | Tiff files (*.tiff) | *.tiff | Giff files (*.gif) | *.gif | EMF files (*.emf) | *.emf | BMP files (*.bmp) | *.bmp";
                if (saveFileDialog_Image.ShowDialog() == DialogResult.OK)
                {
                    file = saveFileDialog_Image.FileName;
                    using Graphics g = pictureBoxContourMap.CreateGraphics();
                    using Bitmap bmp = new Bitmap(pictureBoxContourMap.Width, pictureBoxContourMap.Height, g);
                    // The encoder follows the type picked in the dialog. Image stays null until
                    // AddContours has run, and the resulting exception goes to the message box.
                    pictureBoxContourMap.Image.Save(file, m_saveFormats[saveFileDialog_Image.FilterIndex - 1]);
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// Save colour bar as a file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSaveColourBar_Click(object sender, EventArgs e)
        {
            try
            {
                string file;
                SaveFileDialog saveFileDialog_Image = new SaveFileDialog();
                saveFileDialog_Image.Filter = "PNG files (*.png) | *.png | JPEG files (*.jpeg) | *.jpeg | Tiff files (*.tiff) | *.tiff | Giff files (*.gif) | *.gif | EMF files (*.emf) | *.emf | BMP files (*.bmp) | *.bmp";
                if (saveFileDialog_Image.ShowDialog() == DialogResult.OK)
                {
                    file = saveFileDialog_Image.FileName;
                    // Any selection other than exactly "Vertical" saves the horizontal bar.
                    if (comboBoxColourBarToSave.Text == "Vertical")
                        pictureBoxColourBar.Image.Save(file, m_saveFormats[saveFileDialog_Image.FilterIndex - 1]);
                    else
                        pictureBoxColourBar2.Image.Save(file, m_saveFormats[saveFileDialog_Image.FilterIndex - 1]);
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }
    }
}
