/*
 * Tests ImageFormer's main window by driving it as a user would. Each test builds a FrontPage,
 * fills its controls by name and presses its buttons; for controls the form takes off its tabs, it
 * sets fields and calls click handlers through reflection. It then checks the windows that opened,
 * the files written to its own temporary folder, and the texts of the message boxes shown. A timer
 * closes those boxes while a click runs, so a modal box cannot stall the test. The constructor and
 * Dispose bracket every test: invariant culture, a fresh folder, the settings key cleared and
 * afterwards put back from a snapshot.
 */
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;
using System.Text;
using DrabeNo;
using ImageFormer;
using Microsoft.Win32;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace ImageFormerTests
{
    /// <summary>
    /// ImageFormer's jobs through FrontPage's own buttons, as a user presses them, then the rules
    /// and error paths they rest on. Each test works in its own temporary folder, starts with no
    /// saved settings and closes every window it opened.
    /// </summary>
    public sealed class FrontPageTests : IDisposable
    {
        /// <summary>
        /// Registry subkey under the current user: the constructor snapshots it and then deletes
        /// it, and Dispose rebuilds it from that snapshot.
        /// </summary>
        const string SettingsKey = @"SOFTWARE\ImageFormer";
        /// <summary>
        /// A GUID in "N" format makes the folder name unique per test instance, so no two tests
        /// share output files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "ImageFormerTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Null when the key did not exist before the test, in which case Dispose leaves it
        /// deleted.
        /// </summary>
        readonly Dictionary<string, object> userSettings;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds only the windows
        /// already open; NewForms subtracts it to find the windows the test itself opened.
        /// </summary>
        readonly List<Form> formsBefore = Application.OpenForms.Cast<Form>().ToList();
        /// <summary>
        /// Captured before the constructor switches to the invariant culture, so Dispose can put
        /// back the thread's culture even after a test sets another one.
        /// </summary>
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        /// <summary>Mono keeps the registry in files under ~/.mono/registry: this process's store is
        /// moved to a temporary folder, so the tests neither see nor touch the user's settings, nor
        /// those of a test run in another process. Elsewhere the settings are put back after each test.</summary>
        static FrontPageTests()
        {
            // A new GUID per type initialisation gives this process a registry folder of its own.
            string store = Path.Combine(Path.GetTempPath(), "ImageFormerTests-registry-" + Guid.NewGuid().ToString("N"));
            // When the runtime has no such type or field, the chain yields null and the method
            // returns at once, leaving the registry in place; then only the per-test snapshot
            // keeps the user's values.
            FieldInfo userStore = typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler")
                ?.GetField("user_store", BindingFlags.NonPublic | BindingFlags.Static);
            if (userStore == null) return;
            userStore.SetValue(null, store);
            // An IOException is swallowed so that a store folder still in use does not turn
            // process exit into a failure.
            EventHandler removeStore = (s, e) => { try { Directory.Delete(store, true); } catch (IOException) { } };
            AppDomain.CurrentDomain.DomainUnload += removeStore;
            AppDomain.CurrentDomain.ProcessExit += removeStore;
        }

        public FrontPageTests()
        {
            // Runs before any form is built, so boxes such as "45.25" and "0.25" parse with a
            // decimal point; a test wanting commas switches culture itself, and Dispose restores
            // the original.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Directory.CreateDirectory(dir);
            // The values are read before the key is deleted below; GetValueNames lists only this
            // key's own values, not its subkeys.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsKey))
                userSettings = key?.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
            // Passing false means a missing key is not an error, so every FrontPage starts from
            // its designer values rather than from saved settings.
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
        }

        public void Dispose()
        {
            // Forms are closed before the settings key is deleted on the next line, because
            // closing a FrontPage writes its settings (as the settings test relies on); the
            // reverse order would leave the test's values behind.
            foreach (Form f in NewForms()) { f.Close(); f.Dispose(); }
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
            // Only a key that existed before the test is rebuilt, value by value from the
            // snapshot.
            if (userSettings != null)
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
                    foreach (var kv in userSettings) key.SetValue(kv.Key, kv.Value);
            Thread.CurrentThread.CurrentCulture = culture;
            // Recursive delete; it succeeds because Load copies bitmaps and the using blocks
            // release the other image files.
            Directory.Delete(dir, true);
        }

        // ---- plumbing: controls by name, buttons on their own tab, message boxes closed ----

        List<Form> NewForms() => Application.OpenForms.Cast<Form>().Except(formsBefore).ToList();

        /// <summary>
        /// Showing the form and pumping messages lets its Load handling and layout run before a
        /// test reads or sets controls.
        /// </summary>
        static FrontPage Start()
        {
            var page = new FrontPage();
            page.Show();
            Application.DoEvents();
            return page;
        }

        /// <summary>
        /// Searches all descendants; Single throws when the name matches no control or several, so
        /// a renamed control fails the test outright.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        /// <summary>
        /// Arguments come in name, text pairs; an odd count throws when index i + 1 is read.
        /// </summary>
        static void Set(Control root, params string[] nameThenText)
        {
            for (int i = 0; i < nameThenText.Length; i += 2) Find<Control>(root, nameThenText[i]).Text = nameThenText[i + 1];
        }

        /// <summary>Selects the button's tab, clicks it and returns the texts of the message boxes
        /// it showed, closing each one.</summary>
        static List<string> Press(Control root, string button)
        {
            // Walks from the button up through its parents and selects every enclosing tab page,
            // so a button inside nested tab controls becomes visible.
            Button b = Find<Button>(root, button);
            for (Control c = b; c != null; c = c.Parent)
                if (c is TabPage page) ((TabControl)page.Parent).SelectedTab = page;
            Application.DoEvents();
            // CanSelect is false for a hidden or disabled button, and PerformClick would then do
            // nothing silently.
            Assert.True(b.CanSelect, button + " cannot be pressed");
            return ClosingMessageBoxes(b.PerformClick);
        }

        /// <summary>The form removes its Image Sharpner and Offline pages at start: their controls
        /// are reached by their fields and their buttons by their click handlers.</summary>
        static void SetField(FrontPage page, params string[] nameThenText)
        {
            // Same name, text pairs as Set, but each name is a private field of FrontPage, since
            // these controls cannot be found among the form's children.
            for (int i = 0; i < nameThenText.Length; i += 2) Field<Control>(page, nameThenText[i]).Text = nameThenText[i + 1];
        }

        /// <summary>
        /// The handler gets a null sender; an exception thrown inside it reaches the test wrapped
        /// in a TargetInvocationException from Invoke.
        /// </summary>
        static List<string> Click(FrontPage page, string handler) => ClosingMessageBoxes(() =>
            typeof(FrontPage).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty }));

        /// <summary>
        /// GetField returns null for an unknown name, so a renamed field shows up as a
        /// NullReferenceException here.
        /// </summary>
        static T Field<T>(FrontPage page, string name) =>
            (T)typeof(FrontPage).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);

        /// <summary>Runs the click and returns the texts of the message boxes it showed, closing
        /// each one.</summary>
        static List<string> ClosingMessageBoxes(Action click)
        {
            var texts = new List<string>();
            // When the runtime's MessageBox has no such nested type or field, text stays null and
            // the box's window title is recorded instead.
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                ?.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // A Windows Forms timer ticks on the UI thread through the message loop. A modal
            // MessageBox runs its own loop, which still dispatches these ticks, so the box is
            // closed within about 50 ms and the click returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a copy before any box is closed, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // Boxes shown one after another are recorded in the order they appeared,
                        // which is the order the refusal tests assert.
                        texts.Add((string)text?.GetValue(f) ?? f.Text);
                        f.Close();
                    }
                };
                timer.Start();
                click();
                // Pumps messages once more after the click; disposing the timer at the end of the
                // using block stops further ticks.
                Application.DoEvents();
            }
            return texts;
        }

        string InDir(string name) => Path.Combine(dir, name);

        /// <summary>
        /// Compares ARGB values, because Color equality also compares names, and a pixel read back
        /// is never equal to the named Color.White.
        /// </summary>
        static bool AllWhite(Image image)
        {
            var b = (Bitmap)image;
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (b.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) return false;
            return true;
        }

        /// <summary>Pixel (x, y) has red redStep x and green greenStep y.</summary>
        static Bitmap Gradient(int width, int height, int redStep = 1, int greenStep = 2)
        {
            // Every channel must stay at or below 255, or FromArgb throws: Gradient(200, 100)
            // peaks at red 199 and green 198, and Gradient(10, 8, 20, 30) at red 180 and green
            // 210.
            var b = new Bitmap(width, height);
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    b.SetPixel(x, y, Color.FromArgb(255, redStep * x, greenStep * y, 100));
            return b;
        }

        /// <summary>
        /// Copies the vector into an array so that Assert.Equal can compare it element by element
        /// with a sequence.
        /// </summary>
        static double[] Values(Vector v) => Enumerable.Range(0, v.Dim).Select(k => v[k]).ToArray();

        static Bitmap Load(string path)
        {
            // Returns a copy and disposes the bitmap read from disk, so the file is not held open
            // and the folder can be deleted.
            using (var b = new Bitmap(path)) return new Bitmap(b);
        }

        // ---- Get Contour Map ----

        /// <summary>An SRTM ASCII grid of 40 x 40 cells of 0.25 degree from (10, 40): the cell in
        /// file row r (north first) and column c holds 10000 - 100 r + c, one cell may be no-data.</summary>
        string WriteGrid(bool oneNoData)
        {
            // The header puts the lower-left corner at longitude 10 and latitude 40, so the 40
            // cells of 0.25 degree cover longitudes 10 to 20 and latitudes 40 to 50.
            var sb = new StringBuilder("ncols 40\nnrows 40\nxllcorner 10\nyllcorner 40\ncellsize 0.25\nNODATA_value -9999\n");
            for (int r = 0; r < 40; r++)
                sb.Append(string.Join(" ", Enumerable.Range(0, 40).Select(c => oneNoData && r == 20 && c == 20 ? -9999 : 10000 - 100 * r + c))).Append('\n');
            string path = InDir("grid.asc");
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        /// <summary>The window centred on latitude 45, longitude 15 with spans 2.5 and 2 covers
        /// longitudes 13 to 17 (file columns 12 to 27) and latitudes 42.5 to 47.5.</summary>
        FrontPage ContourPage(string plotOption, string srtmFile)
        {
            // Refinement "0" plots the window at the grid's own resolution; the tests below change
            // single boxes after this.
            FrontPage page = Start();
            Set(page, "textBoxSRTMFile", srtmFile, "textBoxCentreLatitude", "45", "textBoxCentreLongtitude", "15",
                "textBoxLatitudeSpan", "2.5", "textBoxLongtitudeSpan", "2", "comboBoxPlotOption", plotOption,
                "comboBoxAddImage", "no", "textBoxTitle", "Test map", "comboBoxDataPointRefinement", "0", "comboBoxIncreaseDecrease", "Increase");
            return page;
        }

        /// <summary>
        /// Reads the chart's private value matrix, which has no public accessor.
        /// </summary>
        static Matrix ChartMatrix(Chart2D chart) =>
            (Matrix)typeof(Chart2D).GetField("m_z", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart);

        [Fact]
        public void ContourMap_Option1_OpensAGraphWithTheWindowOfTheGrid()
        {
            FrontPage page = ContourPage("Option1", WriteGrid(oneNoData: true));

            Assert.Empty(Press(page, "buttonContourPlot"));

            GraphForm graph = Assert.Single(NewForms().OfType<GraphForm>());
            Chart2D chart = graph.chart;
            Assert.Equal("Test map", chart.Title);
            // Sixteen longitudes from 13 to 16.75 in steps of 0.25, the starts of file columns 12
            // to 27.
            Assert.Equal(Enumerable.Range(0, 16).Select(k => 13 + 0.25 * k), Values(chart.DataX));
            // Twenty latitudes from 42.5 to 47.25, south first, which reverses the file's
            // north-first rows.
            Assert.Equal(Enumerable.Range(0, 20).Select(k => 42.5 + 0.25 * k), Values(chart.DataY));
            Matrix z = ChartMatrix(chart);
            // Element [0, 0] is 10000 - 100 * 29 + 12 = 7112.
            Assert.Equal(20, z.Nrows);
            Assert.Equal(16, z.Ncols);
            // Row 0 is the south (file row 29, the cells from latitude 42.5), column 0 the west
            // (file column 12, from longitude 13); the no-data cell, file row 20 column 20, is 0.
            for (int i = 0; i < 20; i++)
                for (int j = 0; j < 16; j++)
                    Assert.Equal(29 - i == 20 && j == 8 ? 0 : 10000 - 100 * (29 - i) + 12 + j, z[i, j]);
        }

        [Fact]
        public void ContourMap_Option2_OpensTheExportWindowWithPictureAndColourBars()
        {
            FrontPage page = ContourPage("Option2", WriteGrid(oneNoData: false));

            Assert.Empty(Press(page, "buttonContourPlot"));

            // Option2 draws into the export window instead of opening a graph.
            Assert.Empty(NewForms().OfType<GraphForm>());
            ExportForm export = Assert.Single(NewForms().OfType<ExportForm>());
            // A picture that is not entirely white shows something was drawn; the exact colours
            // are not checked.
            Assert.False(AllWhite(export.ContourMapPictureBox.Image));
            foreach (string bar in new[] { "pictureBoxColourBar", "pictureBoxColourBar2" })
                Assert.False(AllWhite(Find<PictureBox>(export, bar).Image));
        }

        [Theory]
        [InlineData("1", "Increase", 40, 32, -0.0625, 0.125, 50, 0.5)]
        [InlineData("1", "Decrease", 10, 8, 0.125, 0.5, 200, 2)]
        public void ContourMap_DataPointRefinement_DoublesOrHalvesTheGrid(string refinement, string direction,
            int rows, int cols, double firstOffset, double step, double perRow, double perColumn)
        {
            FrontPage page = ContourPage("Option1", WriteGrid(oneNoData: false));
            Set(page, "comboBoxDataPointRefinement", refinement, "comboBoxIncreaseDecrease", direction);

            Assert.Empty(Press(page, "buttonContourPlot"));

            Chart2D chart = Assert.Single(NewForms().OfType<GraphForm>()).chart;
            // Increase: 32 longitudes from 12.9375 in steps of 0.125; Decrease: 8 longitudes from
            // 13.125 in steps of 0.5.
            Assert.Equal(Enumerable.Range(0, cols).Select(k => 13 + firstOffset + step * k), Values(chart.DataX));
            Matrix z = ChartMatrix(chart);
            Assert.Equal(rows, z.Nrows);
            Assert.Equal(cols, z.Ncols);
            // The grid rises 100 per 0.25 degree northward and 1 per 0.25 degree eastward, so a
            // step of 0.125 adds 50 per row and 0.5 per column, and a step of 0.5 adds 200 and 2;
            // values are compared to 6 decimals.
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    Assert.Equal(perRow * i + perColumn * j, z[i, j] - z[0, 0], 6);
        }

        [Theory]
        [InlineData("49", true, "The provided latitude or longtitude is outside the scope of the SRTM file.")]
        [InlineData("45", false, "The SRTM file does not exist.")]
        [InlineData("", true, "Latitude and Longtitude coordinates must be provided.")]
        public void ContourMap_RefusesWithAMessage_AndOpensNoWindow(string centreLatitude, bool fileExists, string message)
        {
            // Latitude 49 with span 2.5 reaches 51.5, beyond the grid's top at 50; an empty
            // latitude gives the missing-coordinates message.
            string grid = WriteGrid(oneNoData: false);
            FrontPage page = ContourPage("Option1", fileExists ? grid : InDir("absent.asc"));
            Set(page, "textBoxCentreLatitude", centreLatitude);

            Assert.Equal(new[] { message }, Press(page, "buttonContourPlot"));
            // The refusal must leave the page as the only window the test opened.
            Assert.Equal(new Form[] { page }, NewForms());
        }

        [Fact]
        public void ElevationData_UnderADecimalCommaCulture_ReadsTheGrid_AndSavesAndReadsItBack()
        {
            // The grid file keeps its decimal points; the boxes take decimal commas. Refinement 1
            // doubles the window to 40 x 32 cells, which gives halves and quarters.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            FrontPage page = ContourPage("Option1", WriteGrid(oneNoData: false));
            Set(page, "textBoxLatitudeSpan", "2,5", "comboBoxDataPointRefinement", "1",
                "textBoxArchiveDirectory", dir, "textBoxElevationDataFilename", "saved");
            Assert.Empty(Press(page, "buttonContourPlot"));
            Matrix plotted = Field<Matrix>(page, "z");
            Assert.Equal(40, plotted.Nrows);
            Assert.Equal(32, plotted.Ncols);
            // A value with a fraction shows that the doubled grid holds interpolated points, not
            // copies of cells.
            Assert.NotEqual(Math.Floor(plotted[0, 1]), plotted[0, 1]);
            // The save takes the refinement box as the point count, which must match the rows.
            Set(page, "comboBoxDataPointRefinement", "40");

            // These two buttons are reached through their click handlers, with the page's own
            // fields read back afterwards.
            Assert.Equal(new[] { "Data saved to text file." }, Click(page, "buttonSaveElevationData_Click"));
            Assert.Empty(Click(page, "buttonCreateContoursFromData_Click"));

            // The grid read back is square, 40 x 40, with the saved 32 columns first; its latitudes
            // run from 45 - 2.5 over twice the span.
            Assert.Equal(Enumerable.Range(0, 40).Select(k => 42.5 + 0.125 * k), Values(Field<Vector>(page, "yv")));
            Matrix z = Field<Matrix>(page, "z");
            for (int i = 0; i < 40; i++)
                for (int j = 0; j < 40; j++)
                    Assert.Equal(j < 32 ? plotted[i, j] : 0, z[i, j]);
        }

        // ---- Review Background Image ----

        [Fact]
        public void ReviewImage_LoadsCropsByTheBordersAndSaves()
        {
            string source = InDir("background.png");
            // Pixel (x, y) has red x and green 2 y, so the position a colour came from can be
            // worked out after cropping.
            using (Bitmap b = Gradient(200, 100)) b.Save(source, ImageFormat.Png);
            FrontPage page = Start();
            // A blank border counts as 10 %: the kept part is x 20 to 140 and y 10 to 60.
            Set(page, "textBoxArchiveDirectory", dir, "textBoxFileToLoad", source, "textBoxLeftBorder", "10",
                "textBoxRightBorder", "30", "textBoxTopBorder", "", "textBoxBottomBorder", "40",
                "textBoxFilenameForCroppedImage", "cropped", "comboBoxPallettoSaveFileType", ".png");
            PictureBox box = Find<PictureBox>(page, "pictureBoxSizer");

            Assert.Empty(Press(page, "buttonLoadImageForResize"));
            Assert.Equal(new Size(200, 100), box.Image.Size);
            // Pixel (150, 30) of the gradient: red 150, green 2 * 30 = 60, blue 100.
            Assert.Equal(Color.FromArgb(255, 150, 60, 100), ((Bitmap)box.Image).GetPixel(150, 30));

            Assert.Empty(Press(page, "buttonCropImage"));
            var cropped = (Bitmap)box.Image;
            Assert.Equal(new Size(200, 100), cropped.Size);
            // The kept part is stretched over the whole picture.
            foreach (var p in new[] { new Point(10, 10), new Point(100, 50), new Point(190, 90) })
            {
                Color c = cropped.GetPixel(p.X, p.Y);
                // The 120 x 50 part is stretched 200 x 100, so x maps to 20 + 0.6 x; at (100, 50)
                // red is near 80 and green near 2 * 35 = 70, with room for resampling.
                Assert.InRange(c.R, 20 + 0.6 * p.X - 2, 20 + 0.6 * p.X + 2);
                Assert.InRange(c.G, 2 * (10 + 0.5 * p.Y) - 3, 2 * (10 + 0.5 * p.Y) + 3);
            }

            Assert.Empty(Press(page, "buttonSaveImage"));
            using (var saved = new Bitmap(InDir("cropped.png")))
            {
                // RawFormat shows the encoder actually used, not just the file extension.
                Assert.Equal(ImageFormat.Png.Guid, saved.RawFormat.Guid);
                // PNG is lossless, so the saved pixels equal those shown.
                Assert.Equal(cropped.GetPixel(100, 50), saved.GetPixel(100, 50));
                Assert.Equal(cropped.GetPixel(10, 90), saved.GetPixel(10, 90));
            }
        }

        [Theory]
        [InlineData(".jpg", "Jpeg")]
        [InlineData(".gif", "Gif")]
        [InlineData(".bmp", "Bmp")]
        public void ReviewImage_SavesInTheChosenFormat(string extension, string format)
        {
            string source = InDir("background.png");
            using (Bitmap b = Gradient(40, 30)) b.Save(source, ImageFormat.Png);
            FrontPage page = Start();
            Set(page, "textBoxArchiveDirectory", dir, "textBoxFileToLoad", source,
                "textBoxFilenameForCroppedImage", "saved", "comboBoxPallettoSaveFileType", extension);
            Press(page, "buttonLoadImageForResize");

            Assert.Empty(Press(page, "buttonSaveImage"));

            using (var saved = new Bitmap(InDir("saved" + extension)))
                Assert.Equal(((ImageFormat)typeof(ImageFormat).GetProperty(format).GetValue(null)).Guid, saved.RawFormat.Guid);
        }

        [Theory]
        [InlineData("buttonCropImage", "60", "cropped", true, "There was an incompatibility with the crop dimensions.")]
        [InlineData("buttonSaveImage", "10", "", true, "A filename to save must be supplied.")]
        [InlineData("buttonSaveImage", "10", "cropped", false, "An archive directory must be supplied.")]
        public void ReviewImage_RefusesWithAMessage_AndLeavesImageAndFolderAlone(string button, string leftAndRight,
            string fileName, bool archive, string message)
        {
            string source = InDir("background.png");
            using (Bitmap b = Gradient(40, 30)) b.Save(source, ImageFormat.Png);
            FrontPage page = Start();
            Set(page, "textBoxArchiveDirectory", archive ? dir : "", "textBoxFileToLoad", source,
                "textBoxLeftBorder", leftAndRight, "textBoxRightBorder", leftAndRight,
                "textBoxFilenameForCroppedImage", fileName, "comboBoxPallettoSaveFileType", ".png");
            Press(page, "buttonLoadImageForResize");
            Image loaded = Find<PictureBox>(page, "pictureBoxSizer").Image;

            Assert.Equal(new[] { message }, Press(page, button));
            // Same instance: the refusal did not replace the picture.
            Assert.Same(loaded, Find<PictureBox>(page, "pictureBoxSizer").Image);
            // The source image is still the only file in the folder.
            Assert.Equal(new[] { source }, Directory.GetFiles(dir));
        }

        // ---- 2 x Upscale ----

        [Fact]
        public void Upscale_WritesTwiceTheInnerPartOfTheFileToLoad()
        {
            string source = InDir("small.png");
            // Red 20 i and green 30 j, the largest being 180 and 210, so each expected mean below
            // is a whole number.
            using (Bitmap b = Gradient(10, 8, 20, 30)) b.Save(source, ImageFormat.Png);
            FrontPage page = Start();
            Set(page, "textBoxArchiveDirectory", dir, "textBoxFileToLoad", source,
                "textBoxFilenameForNewResolution", "twice", "comboBoxFiletype", ".png");

            Assert.Equal(new[] { "2 x upscaling has been done." }, Press(page, "buttonResolution"));

            Bitmap output = Load(InDir("twice.png"));
            // One pixel is dropped on each edge: 10 x 8 becomes an inner 8 x 6, doubled to 16 x
            // 12.
            Assert.Equal(new Size(2 * (10 - 2), 2 * (8 - 2)), output.Size);
            // Source pixel (i, j) has red 20 i and green 30 j. It goes to (2(i-1), 2(j-1)); its right
            // and lower neighbours hold its means with the pixel to the right and the one below.
            for (int i = 1; i <= 8; i++)
                for (int j = 1; j <= 6; j++)
                {
                    // For i = 1, j = 1: (0, 0) is red 20 green 30, (1, 0) red 30 (the mean of 20
                    // and 40), and (0, 1) green 45 (the mean of 30 and 60).
                    Assert.Equal(Color.FromArgb(255, 20 * i, 30 * j, 100), output.GetPixel(2 * (i - 1), 2 * (j - 1)));
                    Assert.Equal(Color.FromArgb(255, 20 * i + 10, 30 * j, 100), output.GetPixel(2 * i - 1, 2 * (j - 1)));
                    Assert.Equal(Color.FromArgb(255, 20 * i, 30 * j + 15, 100), output.GetPixel(2 * (i - 1), 2 * j - 1));
                }
        }

        [Theory]
        [InlineData(true, 2, 20, null)]
        [InlineData(false, 10, 8, "An archive directory must be supplied.")]
        public void Upscale_RefusesWithAMessage_AndWritesNothing(bool archive, int width, int height, string message)
        {
            string source = InDir("small.png");
            using (Bitmap b = Gradient(width, height)) b.Save(source, ImageFormat.Png);
            FrontPage page = Start();
            Set(page, "textBoxArchiveDirectory", archive ? dir : "", "textBoxFileToLoad", source,
                "textBoxFilenameForNewResolution", "twice", "comboBoxFiletype", ".png");

            string shown = Assert.Single(Press(page, "buttonResolution"));

            Assert.NotEqual("2 x upscaling has been done.", shown);
            if (message != null) Assert.Equal(message, shown);
            // Nothing besides the source was written to the folder.
            Assert.Equal(new[] { source }, Directory.GetFiles(dir));
        }

        // ---- Sharpen ----

        [Fact]
        public void Sharpen_SmoothsEveryInteriorRow()
        {
            // Rows 1 and 3 are light on a darker grey. With tolerances above 255 every interior
            // pixel takes the mean of its smoothed neighbours on the side already visited, which
            // brings both rows close to the grey.
            string source = InDir("stripes.png");
            using (var b = new Bitmap(8, 5))
            {
                for (int x = 0; x < 8; x++)
                    for (int y = 0; y < 5; y++)
                        b.SetPixel(x, y, y % 2 == 1 ? Color.FromArgb(200, 200, 200) : Color.FromArgb(100, 100, 100));
                b.Save(source, ImageFormat.Png);
            }
            FrontPage page = Start();
            // These controls are set through fields, since the sharpening page is not among the
            // form's children.
            SetField(page, "textBoxArchiveDirectory", dir, "textBoxFileToLoad", source, "textBoxSharpenedFile", "sharp",
                "textBoxRedTolerance", "256", "textBoxGreenTolerance", "256", "textBoxBlueTolerance", "256", "textBoxATolerance", "256");

            Assert.Equal(new[] { "Image sharpening has been done." }, Click(page, "buttonSharpen_Click"));

            // The output is a JPEG, so each interior row is checked only to lie nearer the grey
            // than the light rows.
            Bitmap output = Load(InDir("sharp.jpg"));
            foreach (int y in new[] { 1, 2, 3 })
                Assert.InRange(output.GetPixel(4, y).G, 50, 150);
        }

        // ---- Create Custom Tile ----

        const int TileSize = 6000;
        /// <summary>
        /// Cell size written into every tile header; the new tile's header must repeat it
        /// unchanged.
        /// </summary>
        const string Pitch = "0.000833333333333";

        /// <summary>A reference tile's header and, if rows, its 6000 x 6000 values: the north row
        /// (file row 0) differs from the others.</summary>
        string WriteTile(string name, int xll, int yll, Func<int, int, int> value, bool rows)
        {
            string path = InDir(name);
            using (var w = new StreamWriter(path))
            {
                // The lower-left corner is given in whole degrees.
                w.Write($"ncols {TileSize}\nnrows {TileSize}\nxllcorner {xll}\nyllcorner {yll}\ncellsize {Pitch}\nNODATA_value -9999\n");
                if (rows)
                {
                    // Only two distinct rows are built and then reused, which keeps writing 6000
                    // rows of 6000 values fast.
                    string north = string.Join(" ", Enumerable.Range(0, TileSize).Select(c => value(0, c)));
                    string other = string.Join(" ", Enumerable.Range(0, TileSize).Select(c => value(1, c)));
                    for (int r = 0; r < TileSize; r++) w.Write((r == 0 ? north : other) + "\n");
                }
            }
            return path;
        }

        /// <summary>
        /// Values run 0 to 7, one digit each; the north row differs by 4, so a row taken from the
        /// wrong tile or row is visible.
        /// </summary>
        static int West(int r, int c) => c % 4 + (r == 0 ? 4 : 0);
        static int East(int r, int c) => 8 - c % 4 - (r == 0 ? 4 : 0);

        [Fact]
        public void CustomTile_FromTwoSideBySideTiles_TakesTheEasternHalfFromTheEasternTile()
        {
            string west = WriteTile("west.asc", 10, 40, West, true);
            string east = WriteTile("east.asc", 15, 40, East, true);
            FrontPage page = Start();
            // Centre longitude 15 puts the new tile's west edge at 12.5: the east half of the
            // western tile, then the west half of the eastern tile.
            Set(page, "textBoxArchiveDirectory", dir, "textBoxTileBottomLeft", west, "textBoxTileBottomRight", east,
                "textBoxTileTopLeft", "", "textBoxTileTopRight", "", "textBoxNewTileCentreLongitude", "15",
                "textBoxNewTileCentreLatitude", "", "comboBoxTileSize", "5Deg", "textBoxTileNameToCreate", "custom");

            Assert.Equal(new[] { "Bespoke File Created." }, Press(page, "buttonCreateCustomTile"));

            string[] lines = File.ReadAllLines(InDir("custom.txt"));
            // The header keeps the tiles' row count, pitch and latitude, with the corner moved to
            // 12.5.
            Assert.Equal(new[] { "ncols 6000", "nrows 6000", "xllcorner 12.5", "yllcorner 40", "cellsize " + Pitch, "NODATA_value -9999" },
                lines.Take(6));
            Assert.Equal(6 + TileSize, lines.Length);
            // Every row below the first is the same, so the first two rows and the last one cover
            // all cases.
            foreach (int r in new[] { 0, 1, TileSize - 1 })
            {
                int[] row = lines[6 + r].Split(' ').Select(int.Parse).ToArray();
                // Output column k comes from western column k + 3000 for k < 3000, else from
                // eastern column k - 3000.
                Assert.Equal(Enumerable.Range(0, TileSize).Select(k => k < 3000 ? West(r, k + 3000) : East(r, k - 3000)), row);
            }
        }

        [Theory]
        [InlineData("", "15", "There is a missing file.")]
        [InlineData("absent.asc", "15", "Bottom right reference tile does not exist.")]
        [InlineData("east.asc", "11", "Intended tile outside the reference tiles.")]
        [InlineData("far.asc", "15", "There is an inconsistency in the position of the 4 reference tiles.")]
        public void CustomTile_RefusesWithAMessage_AndWritesNothing(string eastTile, string centreLongitude, string message)
        {
            // These tiles hold headers only; far.asc starts at longitude 22, leaving a gap after
            // the western tile.
            string west = WriteTile("west.asc", 10, 40, West, false);
            WriteTile("east.asc", 15, 40, East, false);
            WriteTile("far.asc", 22, 40, East, false);
            FrontPage page = Start();
            Set(page, "textBoxArchiveDirectory", dir, "textBoxTileBottomLeft", west,
                "textBoxTileBottomRight", eastTile == "" ? "" : InDir(eastTile), "textBoxTileTopLeft", "", "textBoxTileTopRight", "",
                "textBoxNewTileCentreLongitude", centreLongitude, "comboBoxTileSize", "5Deg", "textBoxTileNameToCreate", "custom");

            // Each refusal shows its own reason first and then the general inconsistency message,
            // in that order.
            Assert.Equal(new[] { message, "There was a problem in the consistency of the inputs." }, Press(page, "buttonCreateCustomTile"));
            Assert.False(File.Exists(InDir("custom.txt")));
        }

        // ---- Settings ----

        [Fact]
        public void Settings_AreSavedOnClose_AndReadBackOnStart()
        {
            string[] settings =
            {
                "textBoxArchiveDirectory", dir, "textBoxSRTMFile", InDir("grid.asc"), "textBoxCentreLatitude", "45.25",
                "textBoxCentreLongtitude", "-1.5", "textBoxLatitudeSpan", "0.03", "textBoxLongtitudeSpan", "0.05",
                "textBoxNumberOfContours", "7", "comboBoxFillContours", "yesWithoutContours", "comboBoxPlotOption", "Option2",
                "textBoxTileBottomRight", InDir("east.asc"), "textBoxNewTileCentreLongitude", "12.5", "comboBoxTileSize", "30Deg",
                "textBoxTileNameToCreate", "custom", "textBoxFilenameForNewResolution", "twice",
                // A field left blank stays blank, instead of taking its designer value again.
                "textBoxFileToLoad", "",
            };
            FrontPage first = Start();
            Set(first, settings);
            // Closing the first page writes its settings to the registry key cleared by the
            // constructor.
            first.Close();

            FrontPage second = Start();

            // Control names are the even entries of the name, text array.
            var names = Enumerable.Range(0, settings.Length / 2).Select(i => settings[2 * i]).ToList();
            // Comparing "name = text" strings makes a failure show which control lost its value.
            Assert.Equal(names.Select((n, i) => n + " = " + settings[2 * i + 1]), names.Select(n => n + " = " + Find<Control>(second, n).Text));
        }
    }
}
