/*
 * Windows Forms front page that gathers map, contour, crop, tile and colour-tolerance settings
 * from text boxes and combo boxes and keeps them between runs in the current user's
 * SOFTWARE\ImageFormer registry key. FrontPage_Load copies stored values into the controls, and
 * FrontPage_FormClosing writes the controls back, so the two lists of value names must be kept in
 * step. The archive directory box and the elevation data filename box together give two paths,
 * <archive>\<name>.txt and <archive>\<name>Parameters.txt. Four helpers save and restore an
 * elevation grid and its parameters as comma-separated text at those paths, report problems by
 * message box and return false. Check_parameter_input turns control text into numbers, filling in
 * defaults, and getLineNumber and getColumnNumber map a coordinate onto a grid row and column.
 */
using System.ComponentModel;
using Microsoft.Win32;
using DrabeNo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

namespace ImageFormer
{
    public partial class FrontPage : Form
    {
        /// <summary>
        /// FrontPage_FormClosing writes this value in place of any blank field. The four text-file
        /// helpers treat an archive directory equal to it like an empty one, so a saved blank never
        /// counts as a folder.
        /// </summary>
        private String                      defaultFill = "";
        private DrabeNo.Vector xv;
        private DrabeNo.Vector yv;
        private Matrix                      z;
        /// <summary>
        /// A single HttpClient is created with the form and lives as long as the form does;
        /// HttpClient is designed to be reused across requests.
        /// </summary>
        private HttpClient                  httpClient = new HttpClient();

        /// <summary>
        /// InitializeComponent creates and lays out the controls below. The registry value names in
        /// FrontPage_Load and FrontPage_FormClosing tie many of them to stored settings.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabImageFormer;
        private System.Windows.Forms.TabPage tabPageInitialise;
        private System.Windows.Forms.Button buttonLoadArchiveDirectory;
        private System.Windows.Forms.TextBox textBoxArchiveDirectory;
        private System.Windows.Forms.Label labelArchiveDirectory;
        private System.Windows.Forms.TabPage tabPageCreateContours;
        private System.Windows.Forms.Button buttonFileToLoad;
        private System.Windows.Forms.TextBox textBoxFileToLoad;
        private System.Windows.Forms.Label labelFileToLoad;
        private System.Windows.Forms.TextBox textBoxLongtitudeSpan;
        private System.Windows.Forms.Label labelLongtitudeSpan;
        private System.Windows.Forms.TextBox textBoxLatitudeSpan;
        private System.Windows.Forms.Label labelLatitudeSpan;
        private System.Windows.Forms.TextBox textBoxCentreLatitude;
        private System.Windows.Forms.Label labelCentreLatitude;
        private System.Windows.Forms.TextBox textBoxCentreLongtitude;
        private System.Windows.Forms.Label labelCentreLongtitude;
        private System.Windows.Forms.Button buttonContourPlot;
        private System.Windows.Forms.TabPage tabPageReviewImage;
        private System.Windows.Forms.Button buttonResizePictureBox;
        private System.Windows.Forms.TextBox textBoxImageWidth;
        private System.Windows.Forms.TextBox textBoxImageHeight;
        private System.Windows.Forms.PictureBox pictureBoxSizer;
        private System.Windows.Forms.Label labelImageWidth;
        private System.Windows.Forms.Label labelImageHeights;
        private System.Windows.Forms.Button buttonLoadImageForResize;
        private System.Windows.Forms.Panel panelImageProperties;
        private System.Windows.Forms.Label labelDataPointRefinement;
        private System.Windows.Forms.ComboBox comboBoxFillContours;
        private System.Windows.Forms.Label labelFillContours;
        private System.Windows.Forms.Label labelNumberOfContours;
        private System.Windows.Forms.TextBox textBoxNumberOfContours;
        private System.Windows.Forms.Label labelDescribeTheImage;
        private System.Windows.Forms.TextBox textBoxTransparencyOfBackgroundImage;
        private System.Windows.Forms.Label labelTransparencyOfBackgroundImage;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label labelAddImage;
        private System.Windows.Forms.ComboBox comboBoxAddImage;
        private System.Windows.Forms.Button buttonCropImage;
        private System.Windows.Forms.Label labelLeftBorderPerCent;
        private System.Windows.Forms.TextBox textBoxLeftBorder;
        private System.Windows.Forms.Label labeCropImage;
        private System.Windows.Forms.Button buttonSaveImage;
        private System.Windows.Forms.TextBox textBoxFilenameForCroppedImage;
        private System.Windows.Forms.Label labelFilenameForCroppedImage;
        private System.Windows.Forms.Panel panelCropPanel;
        private System.Windows.Forms.TabPage tabPageOffline;
        private System.Windows.Forms.Button buttonCreateContoursFromData;
        private System.Windows.Forms.Button buttonSaveElevationData;
        private System.Windows.Forms.TextBox textBoxElevationDataFilename;
        private System.Windows.Forms.Label labelElevationDataFileName;
        private System.Windows.Forms.Label labelLeftBorder;
        private System.Windows.Forms.Label labelRightBorder;
        private System.Windows.Forms.TextBox textBoxRightBorder;
        private System.Windows.Forms.Label labelTopBorderPerCent;
        private System.Windows.Forms.TextBox textBoxTopBorder;
        private System.Windows.Forms.Label labelTopBorder;
        private System.Windows.Forms.Label labelRightBorderPerCent;
        private System.Windows.Forms.Label labelBottomBorderPerCent;
        private System.Windows.Forms.TextBox textBoxBottomBorder;
        private System.Windows.Forms.Label labelBottomBorder;
        private System.Windows.Forms.Panel panelResize;
        private System.Windows.Forms.Label labelFillSensitivity;
        private System.Windows.Forms.ComboBox comboBoxFillSensitivity;
        private System.Windows.Forms.Panel panelResolution;
        private System.Windows.Forms.Button buttonResolution;
        private System.Windows.Forms.TextBox textBoxFilenameForNewResolution;
        private System.Windows.Forms.Label labelFilenameForNewResolution;
        private System.Windows.Forms.ComboBox comboBoxFiletype;
        private System.Windows.Forms.TabPage tabPageSharpner;
        private System.Windows.Forms.Panel panelSharpner;
        private System.Windows.Forms.Label labelGreen;
        private System.Windows.Forms.TextBox textBoxRedTolerance;
        private System.Windows.Forms.Label labelRed;
        private System.Windows.Forms.TextBox textBoxSharpenedFile;
        private System.Windows.Forms.Label labelSharpnerFilename;
        private System.Windows.Forms.Button buttonSharpen;
        private System.Windows.Forms.TextBox textBoxATolerance;
        private System.Windows.Forms.Label labelA;
        private System.Windows.Forms.TextBox textBoxBlueTolerance;
        private System.Windows.Forms.Label labelBlue;
        private System.Windows.Forms.TextBox textBoxGreenTolerance;
        private System.Windows.Forms.Button buttonOneColour;
        private System.Windows.Forms.ComboBox comboBoxPallettoSaveFileType;
        private System.Windows.Forms.Panel panelSRTMInfo;
        private System.Windows.Forms.Button buttonGetSRTMFile;
        private System.Windows.Forms.TextBox textBoxSRTMFile;
        private System.Windows.Forms.Label labelSRTMFile;
        private System.Windows.Forms.ComboBox comboBoxPlotOption;
        private System.Windows.Forms.ComboBox comboBoxIncreaseDecrease;
        private System.Windows.Forms.ComboBox comboBoxDataPointRefinement;
        private System.Windows.Forms.TabPage tabPageCreateTile;
        private System.Windows.Forms.Panel panelCreateTile;
        private System.Windows.Forms.Button buttonSelectTileTopLeft;
        private System.Windows.Forms.TextBox textBoxTileTopLeft;
        private System.Windows.Forms.TextBox textBoxTileBottomRight;
        private System.Windows.Forms.Button buttonSelectTileBottomLeft;
        private System.Windows.Forms.TextBox textBoxTileBottomLeft;
        private System.Windows.Forms.Button buttonSelectTileTopRight;
        private System.Windows.Forms.TextBox textBoxTileTopRight;
        private System.Windows.Forms.Label labelCentreLongitude;
        private System.Windows.Forms.Button buttonSelectTileBottomRight;
        private System.Windows.Forms.TextBox textBoxNewTileCentreLatitude;
        private System.Windows.Forms.Label labelNewTileCentreLatitude;
        private System.Windows.Forms.TextBox textBoxNewTileCentreLongitude;
        private System.Windows.Forms.ComboBox comboBoxTileSize;
        private System.Windows.Forms.Label labelTileSize;
        private System.Windows.Forms.Button buttonCreateCustomTile;
        private System.Windows.Forms.Label labelTileNameToCreate;
        private System.Windows.Forms.TextBox textBoxTileNameToCreate;

        public FrontPage()
        {
            // This must run first, because the tab pages looked up by name below only exist once
            // the designer code has built them.
            InitializeComponent();
            TabPage tabPageToRemove;
            // TabPages[string] finds a page by its Name. Removing a page hides it and its controls
            // from the user, but the controls stay created, so their text is still loaded from and
            // saved to the registry.
            tabPageToRemove = tabImageFormer.TabPages["tabPageSharpner"];
            tabImageFormer.TabPages.Remove(tabPageToRemove);
            tabPageToRemove = tabImageFormer.TabPages["tabPageOffline"];
            tabImageFormer.TabPages.Remove(tabPageToRemove);
        }
        #region BrowseClickEvents
        private void buttonLoadArchiveDirectory_Click(object sender, EventArgs e)
        {

            try
            {
                // ShowNewFolderButton lets the user create the archive folder from inside the
                // dialog. The chosen path becomes the folder used by all four text-file helpers.
                FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                folderDialog.ShowNewFolderButton = true;
                // If the dialog is cancelled, the previous archive directory text is left as it
                // was.
                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxArchiveDirectory.Text = folderDialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog is shown to the user rather than passed up to the
                // click event's caller.
                MessageBox.Show(ex.Message);
            }
        }
        private void buttonFileToLoad_Click(object sender, EventArgs e)
        {
            // The filter limits browsing to the listed image extensions. CheckFileExists and
            // CheckPathExists make the dialog refuse names that don't exist, so a path picked here
            // existed when it was picked, although the text box can still be edited by hand.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                InitialDirectory = @"C:\",
                Title = "Browse Image Files",

                CheckFileExists = true,
                CheckPathExists = true,

                DefaultExt = "jpg",
                Filter = "Image Files(*.jpg; *.jpeg; *.gif; *.bmp; *.png; *.svg)|*.jpg; *.jpeg; *.gif; *.bmp; *.png; *.svg",
                FilterIndex = 2,
                RestoreDirectory = true,

                ReadOnlyChecked = true,
                ShowReadOnly = true
            };
            // On cancel, textBoxFileToLoad keeps its previous value.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxFileToLoad.Text = openFileDialog.FileName;
            }
        }
        #endregion
        #region Form_load/close
        /// <summary>
        /// Returns the named registry value as trimmed text. If the name is null or empty, or the
        /// key has no value by that name, it returns an empty string, so the caller never gets null
        /// and can assign the result straight to a control's Text.
        /// </summary>
        private String getRegistryKeyValue(RegistryKey key, String value)
        {
            String rv = "";
            if (!String.IsNullOrEmpty(value))
            {
                object regObj = key.GetValue(value);
                if (regObj != null)
                {
                    // ToString turns any stored registry kind, such as a DWORD, into text. Trim
                    // drops surrounding whitespace so the parsers in Check_parameter_input see
                    // clean numbers.
                    rv = regObj.ToString().Trim();
                }
                else
                {
                    rv = "";
                }
            }
            else
            {
                rv = "";
            }
            return rv;
        }
        /// <summary>
        /// Runs when the form loads. It copies every saved setting into its control so the user
        /// starts where the last session ended.
        /// </summary>
        private void FrontPage_Load(object sender, EventArgs e)
        {
            try
            {
                using RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\ImageFormer");
                // OpenSubKey returns null when the key does not exist yet, for example before any
                // close has saved values. In that case every control keeps its designer value. The
                // using declaration disposes the key when the method ends.
                if (key != null)
                {
                    // Each value name missing from the key sets its control to an empty string,
                    // replacing any designer default.
                    textBoxArchiveDirectory.Text = getRegistryKeyValue(key, "ImageFormerArchiveDirectory");
                    textBoxFileToLoad.Text = getRegistryKeyValue(key, "ImageFormerFileToLoad");

                    textBoxCentreLatitude.Text = getRegistryKeyValue(key, "ImageFormerCentreLatitude");
                    textBoxCentreLongtitude.Text = getRegistryKeyValue(key, "ImageFormerCentreLongtitude");
                    // The spans are shown as stored text. They are only turned into numbers later,
                    // in Check_parameter_input, which falls back to 0.02 and 0.044 when they are
                    // blank.
                    String latitudeSpan = getRegistryKeyValue(key, "ImageFormerLatitudeSpan");
                    textBoxLatitudeSpan.Text = latitudeSpan;
                    String longtitudeSpan = getRegistryKeyValue(key, "ImageFormerLongtitudeSpan");
                    textBoxLongtitudeSpan.Text = longtitudeSpan;
                    textBoxImageHeight.Text = getRegistryKeyValue(key, "ImageFormerHeightResizer");
                    textBoxImageWidth.Text = getRegistryKeyValue(key, "ImageFormerWidthResizer");

                    textBoxNumberOfContours.Text = getRegistryKeyValue(key, "ImageFormerNumberOfContours");
                    // The combo texts restored here are parsed later: data point refinement and
                    // fill sensitivity as integers, and increase/decrease by comparison with
                    // "Increase".
                    comboBoxDataPointRefinement.Text = getRegistryKeyValue(key, "ImageFormerDataPointRefinement");
                    comboBoxIncreaseDecrease.Text = getRegistryKeyValue(key, "ImageFormerIncreaseDecrease");
                    comboBoxFillContours.Text = getRegistryKeyValue(key, "ImageFormerFillContours");
                    comboBoxFillSensitivity.Text = getRegistryKeyValue(key, "ImageFormerFillSensitivity");
                    textBoxTransparencyOfBackgroundImage.Text = getRegistryKeyValue(key, "ImageFormerBackgroundTransparency");
                    textBoxTitle.Text = getRegistryKeyValue(key, "ImageFormerContourMapTitle");
                    comboBoxAddImage.Text = getRegistryKeyValue(key, "ImageFormerAddImage");

                    textBoxFilenameForCroppedImage.Text = getRegistryKeyValue(key, "ImageFormerCroppedToSave");
                    textBoxElevationDataFilename.Text = getRegistryKeyValue(key, "ImageFormerElevationDataToSave");

                    textBoxFilenameForNewResolution.Text = getRegistryKeyValue(key, "ImageFormerNewResolutionFileToSave");

                    textBoxSharpenedFile.Text = getRegistryKeyValue(key, "ImageFormerSharpenedFileToSave");
                    textBoxRedTolerance.Text = getRegistryKeyValue(key, "ImageFormerRedTolerance");
                    textBoxGreenTolerance.Text = getRegistryKeyValue(key, "ImageFormerGreenTolerance");
                    textBoxBlueTolerance.Text = getRegistryKeyValue(key, "ImageFormerBlueTolerance");
                    textBoxATolerance.Text = getRegistryKeyValue(key, "ImageFormerATolerance");

                    textBoxSRTMFile.Text = getRegistryKeyValue(key, "ImageFormerSRTMFile");
                    comboBoxPlotOption.Text = getRegistryKeyValue(key, "ImageFormerPlotOption");

                    textBoxTileTopLeft.Text = getRegistryKeyValue(key, "ImageFormerTileTopLeft");
                    textBoxTileTopRight.Text = getRegistryKeyValue(key, "ImageFormerTileTopRight");
                    textBoxTileBottomLeft.Text = getRegistryKeyValue(key, "ImageFormerTileBottomLeft");
                    textBoxTileBottomRight.Text = getRegistryKeyValue(key, "ImageFormerTileBottomRight");

                    textBoxNewTileCentreLatitude.Text = getRegistryKeyValue(key, "ImageFormerNewTileCentreLatitude");
                    textBoxNewTileCentreLongitude.Text = getRegistryKeyValue(key, "ImageFormerNewTileCentreLongitude");
                    comboBoxTileSize.Text = getRegistryKeyValue(key, "ImageFormerTileSize");
                    textBoxTileNameToCreate.Text = getRegistryKeyValue(key, "ImageFormerTileNameToCreate");

                    // These two reads run last, so their values win. Latitude is read again under
                    // the same name. Longitude now comes from "ImageFormerCentreLongitude" and
                    // replaces the "ImageFormerCentreLongtitude" value set above.
                    // FrontPage_FormClosing writes the longitude under both spellings, so after a
                    // normal close both hold the same text.
                    textBoxCentreLatitude.Text = getRegistryKeyValue(key, "ImageFormerCentreLatitude");
                    textBoxCentreLongtitude.Text = getRegistryKeyValue(key, "ImageFormerCentreLongitude");
                }
            }
            catch (Exception ex)
            {
                // Any registry or conversion failure is shown in a message box, and the form still
                // opens with whatever fields were already filled.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Stores one setting as a string value. When the text is null, empty or whitespace,
        /// defaultFill is written instead, so a field the user cleared overwrites its old stored
        /// value rather than leaving it in place.
        /// </summary>
        private void setRegistryKeyValue(ref RegistryKey key, String term, String value)
        {
            if (!String.IsNullOrWhiteSpace(value))
            {
                key.SetValue(term, value);
            }
            else
            {
                key.SetValue(term, defaultFill);
            }
        }
        /// <summary>
        /// Runs as the form closes. It saves every control's current text under the same value
        /// names that FrontPage_Load reads, creating the key if needed.
        /// </summary>
        private void FrontPage_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // CreateSubKey opens the key for writing, or creates it if it is missing. This is
                // why the load path can later find it.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\ImageFormer");
                if (key != null)
                {
                    setRegistryKeyValue(ref key, "ImageFormerArchiveDirectory", textBoxArchiveDirectory.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerFileToLoad", textBoxFileToLoad.Text.Trim());

                    setRegistryKeyValue(ref key, "ImageFormerCentreLatitude", textBoxCentreLatitude.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerCentreLongtitude", textBoxCentreLongtitude.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerLatitudeSpan", textBoxLatitudeSpan.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerLongtitudeSpan", textBoxLongtitudeSpan.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerHeightResizer", textBoxImageHeight.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerWidthResizer", textBoxImageWidth.Text.Trim());

                    setRegistryKeyValue(ref key, "ImageFormerNumberOfContours", textBoxNumberOfContours.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerDataPointRefinement", comboBoxDataPointRefinement.Text.Trim());
                    // This value is saved untrimmed, unlike the rest. The trim in
                    // getRegistryKeyValue removes any surrounding spaces when it is read back.
                    setRegistryKeyValue(ref key, "ImageFormerIncreaseDecrease", comboBoxIncreaseDecrease.Text);
                    setRegistryKeyValue(ref key, "ImageFormerFillContours", comboBoxFillContours.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerFillSensitivity", comboBoxFillSensitivity.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerBackgroundTransparency", textBoxTransparencyOfBackgroundImage.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerContourMapTitle", textBoxTitle.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerAddImage", comboBoxAddImage.Text.Trim());

                    setRegistryKeyValue(ref key, "ImageFormerCroppedToSave", textBoxFilenameForCroppedImage.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerElevationDataToSave", textBoxElevationDataFilename.Text.Trim());

                    setRegistryKeyValue(ref key, "ImageFormerNewResolutionFileToSave", textBoxFilenameForNewResolution.Text.Trim());
                    
                    setRegistryKeyValue(ref key, "ImageFormerSharpenedFileToSave", textBoxSharpenedFile.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerRedTolerance", textBoxRedTolerance.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerGreenTolerance", textBoxGreenTolerance.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerBlueTolerance", textBoxBlueTolerance.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerATolerance", textBoxATolerance.Text.Trim());

                    setRegistryKeyValue(ref key, "ImageFormerSRTMFile", textBoxSRTMFile.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerPlotOption", comboBoxPlotOption.Text.Trim());

                    setRegistryKeyValue(ref key, "ImageFormerTileTopLeft", textBoxTileTopLeft.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerTileTopRight", textBoxTileTopRight.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerTileBottomLeft", textBoxTileBottomLeft.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerTileBottomRight", textBoxTileBottomRight.Text.Trim());

                    // Centre latitude is written a second time with the same text. Longitude is
                    // also stored under "ImageFormerCentreLongitude", the spelling FrontPage_Load
                    // reads last.
                    setRegistryKeyValue(ref key, "ImageFormerCentreLatitude", textBoxCentreLatitude.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerCentreLongitude", textBoxCentreLongtitude.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerTileSize", comboBoxTileSize.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerNewTileCentreLatitude", textBoxNewTileCentreLatitude.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerNewTileCentreLongitude", textBoxNewTileCentreLongitude.Text.Trim());
                    setRegistryKeyValue(ref key, "ImageFormerTileNameToCreate", textBoxTileNameToCreate.Text.Trim());
                    // Closing the key flushes and releases it. If an exception is thrown earlier,
                    // control jumps to the catch and this line is skipped.
                    key.Close();

                }
            }
            catch (Exception ex)
            {
                // The error is only reported. e.Cancel is not set, so the form still closes even
                // if some settings were not saved.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region General functions
        /// <summary>
        /// Reads the five saved parameters back from &lt;archive&gt;\&lt;name&gt;Parameters.txt
        /// into the ref arguments and returns true once all five have been parsed. Note the
        /// argument order, latitude before longitude, is the reverse of
        /// backUpParametersToTextFile's, although the file lines are in the same order for both. An
        /// empty archive directory or file name shows a message, leaves the arguments unchanged and
        /// returns false.
        /// </summary>
        private Boolean retreiveParametersFromTextFile(ref double latitude, ref double longitude, ref double latitudeSpan, ref double longitudeSpan, ref int xnumber)
        {
            Boolean rv = false;
            String archiveDirectory = textBoxArchiveDirectory.Text.Trim();
            if (archiveDirectory != "" && archiveDirectory != defaultFill)
            {
                String fileName = archiveDirectory;
                
                // For example, archive "C:\Maps" and name "Hill" give C:\Maps\HillParameters.txt.
                // The trimmed name is checked for emptiness on the next line, before the path is
                // used.
                String file = textBoxElevationDataFilename.Text.Trim() + "Parameters.txt";
                if (!String.IsNullOrEmpty(textBoxElevationDataFilename.Text.Trim()))
                {

                    fileName = Path.Combine(fileName, file);
                    using System.IO.StreamReader myStream = new System.IO.StreamReader(fileName);
                    if (myStream != null)
                    {
                        String[] parts = null;
                        char[] comma = { ',' };
                        // Lines are read in the fixed order longitude, latitude, longitudeSpan,
                        // latitudeSpan, xNumber, matching the writer. Only the text after the
                        // first comma is used, so the labels are not checked. A missing file, a
                        // missing line or a line without a comma raises an exception that this
                        // method does not catch.
                        parts = myStream.ReadLine().Split(comma);
                        longitude = Convert.ToDouble(parts[1].Trim(), CultureInfo.InvariantCulture);
                        parts = myStream.ReadLine().Split(comma);
                        latitude = Convert.ToDouble(parts[1].Trim(), CultureInfo.InvariantCulture);
                        parts = myStream.ReadLine().Split(comma);
                        longitudeSpan = Convert.ToDouble(parts[1].Trim(), CultureInfo.InvariantCulture);
                        parts = myStream.ReadLine().Split(comma);
                        latitudeSpan = Convert.ToDouble(parts[1].Trim(), CultureInfo.InvariantCulture);
                        parts = myStream.ReadLine().Split(comma);
                        // The doubles above are parsed with the invariant culture to match how
                        // they were written. This integer is parsed with Convert's default,
                        // current-culture rules.
                        xnumber = Convert.ToInt32(parts[1].Trim());
                        myStream.Close();
                        rv = true;
                    }
                    else
                    {
                        MessageBox.Show("Could not open a text file to read parameter data from");
                    }
                }
                else
                {
                    MessageBox.Show("An parameter file must be provided.");
                }
            }
            else
            {
                MessageBox.Show("An archive directory does not exist - no file has been read.");
            }
            return rv;
        }
        /// <summary>
        /// Fills the matrix passed in, which hides the field z, from
        /// &lt;archive&gt;\&lt;name&gt;.txt and returns true when done. The caller must size the
        /// matrix first: one line is read per row, so the file needs at least z.Nrows lines, and
        /// any lines after that are ignored.
        /// </summary>
        private Boolean retreiveElevationDataFromTextFile(Matrix z)
        {
            Boolean rv = false;
            String archiveDirectory = textBoxArchiveDirectory.Text.Trim();
            if (archiveDirectory != "" && archiveDirectory != defaultFill)
            {
                String fileName = archiveDirectory;
                String file = textBoxElevationDataFilename.Text.Trim() + ".txt";
                if (!String.IsNullOrEmpty(textBoxElevationDataFilename.Text.Trim()))
                {
                    
                    fileName = Path.Combine(fileName, file);
                    using System.IO.StreamReader myStream = new System.IO.StreamReader(fileName);
                    if (myStream != null)
                    {
                        String[] parts = null;
                        char[] comma = { ',' };
                        // Row i of the matrix takes line i of the file, the same row order
                        // backUpElevationsToTextFile writes.
                        for (int i = 0; i < z.Nrows; i++)
                        {
                            parts = myStream.ReadLine().Split(comma);
                            // The number of columns filled comes from the line's own comma count,
                            // not from the matrix. A line with 50 values fills columns 0 to 49, so
                            // the lines must not hold more values than the matrix has columns.
                            for (int j = 0; j < parts.Length; j++)
                            {
                                z[i, j] = Convert.ToDouble(parts[j].Trim(), CultureInfo.InvariantCulture);
                            }
                        }
                        myStream.Close();
                        rv = true;
                    }
                    else
                    {
                        MessageBox.Show("Could not open a text file to read elevation data from");
                    }
                }
                else
                {
                    MessageBox.Show("An elevation data file must be provided.");
                }
            }
            else
            {
                MessageBox.Show("An archive directory does not exist - no file has been read.");
            }
            return rv;
        }


        /// <summary>
        /// Writes the grid's centre, spans and xnumber as five "name,value" lines to
        /// &lt;archive&gt;\&lt;name&gt;Parameters.txt. These are the values
        /// retreiveParametersFromTextFile later reads back by position. Returns true after the file
        /// is closed.
        /// </summary>
        private Boolean backUpParametersToTextFile(Double longitude, Double latitude, Double longitudeSpan, Double latitudeSpan, Int32 xnumber)
        {
            Boolean rv = false;
            String archiveDirectory = textBoxArchiveDirectory.Text.Trim();
            if (archiveDirectory != "" && archiveDirectory != defaultFill)
            {
                String fileName = archiveDirectory;
                String file = textBoxElevationDataFilename.Text.Trim() + "Parameters.txt";
                if (!String.IsNullOrEmpty(textBoxElevationDataFilename.Text.Trim()))
                {
                    fileName = Path.Combine(fileName, file);
                    System.IO.StreamWriter myStream = null;
                    // The false argument makes the writer overwrite any existing parameter file
                    // instead of appending to it, so the reader always finds exactly these five
                    // lines at the top.
                    myStream = new System.IO.StreamWriter(fileName, false);
                    if (myStream != null)
                    {
                        String lineToWrite = "";
                        {
                            // Each line is "name,value". The reader splits on ',' and takes part
                            // 1, so the values are written with a decimal point in any culture.
                            lineToWrite = "longitude," + longitude.ToString(CultureInfo.InvariantCulture);
                            myStream.WriteLine(lineToWrite);
                            lineToWrite = "latitude," + latitude.ToString(CultureInfo.InvariantCulture);
                            myStream.WriteLine(lineToWrite);
                            lineToWrite = "longitudeSpan," + longitudeSpan.ToString(CultureInfo.InvariantCulture);
                            myStream.WriteLine(lineToWrite);
                            lineToWrite = "latitudeSpan," + latitudeSpan.ToString(CultureInfo.InvariantCulture);
                            myStream.WriteLine(lineToWrite);
                            // xnumber is written with the default integer formatting. The reader
                            // parses it back with Convert.ToInt32.
                            lineToWrite = "xNumber," + xnumber.ToString();
                            myStream.WriteLine(lineToWrite);
                        }
                        myStream.Close();
                        rv = true;
                    }
                    else
                    {
                        MessageBox.Show("Could not open a text file to write to, when backing up the parameter data");
                    }
                }
                else
                {
                    MessageBox.Show("A parameter file must be provided.");
                }
            }
            else
            {
                MessageBox.Show("An archive directory does not exist - no backup has been done.");
            }
            return rv;
        }


        /// <summary>
        /// Writes the elevation matrix to &lt;archive&gt;\&lt;name&gt;.txt, one line per row and
        /// one comma-separated value per column, overwriting any earlier file. This is the format
        /// retreiveElevationDataFromTextFile expects, so the two must agree on separator and
        /// culture.
        /// </summary>
        private Boolean backUpElevationsToTextFile(Matrix elevations)
        {
            Boolean rv = false;
            String archiveDirectory = textBoxArchiveDirectory.Text.Trim();
            if (archiveDirectory != "" && archiveDirectory != defaultFill)
            {
                String fileName = textBoxArchiveDirectory.Text.Trim();
                String file = textBoxElevationDataFilename.Text.Trim() + ".txt" ;
                if (!String.IsNullOrEmpty(textBoxElevationDataFilename.Text.Trim()))
                {
                    fileName = Path.Combine(fileName, file);
                    System.IO.StreamWriter myStream = null;
                    myStream = new System.IO.StreamWriter(fileName, false);
                    if (myStream != null)
                    {
                        for (int i = 0; i < elevations.Nrows; i++)
                        {
                            String data = "";
                            // Values are joined with commas and there is no comma after the last
                            // column. For example, a row holding 1.5, 2 and 3 becomes "1.5,2,3".
                            // Invariant formatting keeps a decimal point whatever the user's
                            // locale is.
                            for (int j = 0; j < elevations.Ncols; j++)
                            {
                                if (j == elevations.Ncols - 1)
                                {
                                    data += elevations[i, j].ToString(CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    data = data + elevations[i, j].ToString(CultureInfo.InvariantCulture) + ",";
                                }
                            }
                            myStream.WriteLine(data);
                        }
                        myStream.Close();
                        rv = true;
                    }
                    else
                    {
                        MessageBox.Show("Could not open a text file to write to, when backing up the elevation data.");
                    }
                }
                else
                {
                    MessageBox.Show("An elevation file name must be provided.");
                }
            }
            else
            {
                MessageBox.Show("An archive directory does not exist - no backup has been done.");
            }
            return rv;
        }


        /// <summary>
        /// Converts the contour settings on the form into numbers through the ref arguments, using
        /// defaults for blank fields: fill sensitivity 8, 12 contours, image blend 50, latitude
        /// span 0.02 and longitude span 0.044. It returns false only when the centre latitude or
        /// longitude is blank. Non-numeric text raises a FormatException from Convert, which this
        /// method does not catch.
        /// </summary>
        private Boolean Check_parameter_input(ref  int fillSensitivity, ref int noContours, ref int imageBlend, ref int dataPointRefinement, ref double latitude, ref double longtitude, ref double latitudeSpan, ref double longtitudeSpan, ref int incdec)
        {
            Boolean rv = true;
            // incdec is 0 when the box is blank or reads "Increase", and 1 for any other text.
            if (String.IsNullOrWhiteSpace(comboBoxIncreaseDecrease.Text))
            {
                incdec = 0;
            }
            else if (comboBoxIncreaseDecrease.Text.Trim() == "Increase")
            {
                incdec = 0;
            }
            else
            {
                incdec = 1;
            }
            if (String.IsNullOrWhiteSpace(comboBoxDataPointRefinement.Text))
            {
                dataPointRefinement = 0;
            }
            else
            {
                // This is a plain integer parse, so text such as "2.5" in this box throws instead
                // of being rounded.
                dataPointRefinement = Convert.ToInt32(comboBoxDataPointRefinement.Text.Trim());
            }
            if (String.IsNullOrWhiteSpace(comboBoxFillSensitivity.Text.Trim()))
            {
                fillSensitivity = 8;
            }
            else
            {
                fillSensitivity = Convert.ToInt32(comboBoxFillSensitivity.Text.Trim());
            }
            if (String.IsNullOrWhiteSpace(textBoxNumberOfContours.Text))
            {
                noContours = 12;
            }
            else
            {
                noContours = Convert.ToInt32(textBoxNumberOfContours.Text.Trim());
            }
            if (String.IsNullOrWhiteSpace(textBoxTransparencyOfBackgroundImage.Text))
            {
                imageBlend = 50;
            }
            else
            {
                imageBlend = Convert.ToInt32(textBoxTransparencyOfBackgroundImage.Text.Trim());
            }

            if (String.IsNullOrWhiteSpace(textBoxLatitudeSpan.Text))
            {
                latitudeSpan = 0.02;
            }
            else
            {
                // The spans and the centre are parsed with the current culture. The text files
                // above always use the invariant culture.
                latitudeSpan = Convert.ToDouble(textBoxLatitudeSpan.Text.Trim());
            }
            if (String.IsNullOrWhiteSpace(textBoxLongtitudeSpan.Text))
            {
                longtitudeSpan = 0.044;
            }
            else
            {
                longtitudeSpan = Convert.ToDouble(textBoxLongtitudeSpan.Text.Trim());
            }
            // When either centre box is blank, latitude and longitude are left as the caller
            // passed them and false is returned. All the other outputs have still been set by this
            // point.
            if (String.IsNullOrWhiteSpace(textBoxCentreLatitude.Text) || String.IsNullOrWhiteSpace(textBoxCentreLongtitude.Text))
            {
                rv = false;
            }
            else
            {
                latitude = Convert.ToDouble(textBoxCentreLatitude.Text.Trim());
                longtitude = Convert.ToDouble(textBoxCentreLongtitude.Text.Trim());
            }
            return rv;
        }
        /// <summary>
        /// Maps a latitude to a row number counted from the bottom of the grid. The step count is
        /// truncated toward zero, then subtracted from nrows and offset by 6. For example, latitude
        /// 2.5 with ystart 0, pitch 0.25 and nrows 20 gives 10 steps, and 6 + (20 - 10) = 16.
        /// </summary>
        private int getLineNumber(Double latitude, Double ystart, Double pitch, int nrows)
        {
            int xc = (int)((latitude - ystart) / pitch);
            xc = 6 + (nrows - (xc)); // Inverting the y-axis, backwards and 1-based
            return xc;
        }
        /// <summary>
        /// Maps a longitude to a column by truncating the whole number of pitch steps from xstart,
        /// with no flip or offset. For example, longitude 1.75 with xstart 1.0 and pitch 0.25 gives
        /// column 3. Longitudes west of xstart give zero or negative results, and ncols is not
        /// used.
        /// </summary>
        private int getColumnNumber(Double longtitude, Double xstart, Double pitch, int ncols)
        {
            int xc = (int)((longtitude - xstart) / pitch);
            return xc; // No need to transform the x-axis to 1-based
        }
        #endregion
    }
}
