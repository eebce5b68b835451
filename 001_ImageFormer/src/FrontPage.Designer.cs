using System.Drawing;
using System.Windows.Forms;

namespace ImageFormer
{
    public partial class FrontPage : Form
    {
        private void InitializeComponent()
        {
            this.tabImageFormer = new System.Windows.Forms.TabControl();
            this.tabPageInitialise = new System.Windows.Forms.TabPage();
            this.panelSRTMInfo = new System.Windows.Forms.Panel();
            this.buttonGetSRTMFile = new System.Windows.Forms.Button();
            this.textBoxSRTMFile = new System.Windows.Forms.TextBox();
            this.labelSRTMFile = new System.Windows.Forms.Label();
            this.textBoxElevationDataFilename = new System.Windows.Forms.TextBox();
            this.labelElevationDataFileName = new System.Windows.Forms.Label();
            this.labelDescribeTheImage = new System.Windows.Forms.Label();
            this.panelImageProperties = new System.Windows.Forms.Panel();
            this.comboBoxDataPointRefinement = new System.Windows.Forms.ComboBox();
            this.comboBoxIncreaseDecrease = new System.Windows.Forms.ComboBox();
            this.comboBoxFillSensitivity = new System.Windows.Forms.ComboBox();
            this.labelFillSensitivity = new System.Windows.Forms.Label();
            this.comboBoxAddImage = new System.Windows.Forms.ComboBox();
            this.labelAddImage = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxTransparencyOfBackgroundImage = new System.Windows.Forms.TextBox();
            this.labelTransparencyOfBackgroundImage = new System.Windows.Forms.Label();
            this.textBoxNumberOfContours = new System.Windows.Forms.TextBox();
            this.labelNumberOfContours = new System.Windows.Forms.Label();
            this.comboBoxFillContours = new System.Windows.Forms.ComboBox();
            this.labelFillContours = new System.Windows.Forms.Label();
            this.labelDataPointRefinement = new System.Windows.Forms.Label();
            this.labelCentreLongtitude = new System.Windows.Forms.Label();
            this.labelLongtitudeSpan = new System.Windows.Forms.Label();
            this.textBoxCentreLongtitude = new System.Windows.Forms.TextBox();
            this.textBoxLatitudeSpan = new System.Windows.Forms.TextBox();
            this.textBoxLongtitudeSpan = new System.Windows.Forms.TextBox();
            this.labelLatitudeSpan = new System.Windows.Forms.Label();
            this.labelCentreLatitude = new System.Windows.Forms.Label();
            this.textBoxCentreLatitude = new System.Windows.Forms.TextBox();
            this.buttonFileToLoad = new System.Windows.Forms.Button();
            this.textBoxFileToLoad = new System.Windows.Forms.TextBox();
            this.labelFileToLoad = new System.Windows.Forms.Label();
            this.buttonLoadArchiveDirectory = new System.Windows.Forms.Button();
            this.textBoxArchiveDirectory = new System.Windows.Forms.TextBox();
            this.labelArchiveDirectory = new System.Windows.Forms.Label();
            this.tabPageCreateContours = new System.Windows.Forms.TabPage();
            this.comboBoxPlotOption = new System.Windows.Forms.ComboBox();
            this.buttonContourPlot = new System.Windows.Forms.Button();
            this.tabPageReviewImage = new System.Windows.Forms.TabPage();
            this.panelResolution = new System.Windows.Forms.Panel();
            this.comboBoxFiletype = new System.Windows.Forms.ComboBox();
            this.textBoxFilenameForNewResolution = new System.Windows.Forms.TextBox();
            this.labelFilenameForNewResolution = new System.Windows.Forms.Label();
            this.buttonResolution = new System.Windows.Forms.Button();
            this.panelResize = new System.Windows.Forms.Panel();
            this.labelImageHeights = new System.Windows.Forms.Label();
            this.labelImageWidth = new System.Windows.Forms.Label();
            this.textBoxImageHeight = new System.Windows.Forms.TextBox();
            this.buttonLoadImageForResize = new System.Windows.Forms.Button();
            this.buttonResizePictureBox = new System.Windows.Forms.Button();
            this.textBoxImageWidth = new System.Windows.Forms.TextBox();
            this.panelCropPanel = new System.Windows.Forms.Panel();
            this.comboBoxPallettoSaveFileType = new System.Windows.Forms.ComboBox();
            this.labelBottomBorderPerCent = new System.Windows.Forms.Label();
            this.textBoxBottomBorder = new System.Windows.Forms.TextBox();
            this.labelBottomBorder = new System.Windows.Forms.Label();
            this.labelTopBorderPerCent = new System.Windows.Forms.Label();
            this.textBoxTopBorder = new System.Windows.Forms.TextBox();
            this.labelTopBorder = new System.Windows.Forms.Label();
            this.labelRightBorderPerCent = new System.Windows.Forms.Label();
            this.textBoxRightBorder = new System.Windows.Forms.TextBox();
            this.labelRightBorder = new System.Windows.Forms.Label();
            this.labelLeftBorder = new System.Windows.Forms.Label();
            this.labeCropImage = new System.Windows.Forms.Label();
            this.labelFilenameForCroppedImage = new System.Windows.Forms.Label();
            this.textBoxFilenameForCroppedImage = new System.Windows.Forms.TextBox();
            this.buttonSaveImage = new System.Windows.Forms.Button();
            this.textBoxLeftBorder = new System.Windows.Forms.TextBox();
            this.labelLeftBorderPerCent = new System.Windows.Forms.Label();
            this.buttonCropImage = new System.Windows.Forms.Button();
            this.pictureBoxSizer = new System.Windows.Forms.PictureBox();
            this.tabPageSharpner = new System.Windows.Forms.TabPage();
            this.panelSharpner = new System.Windows.Forms.Panel();
            this.buttonOneColour = new System.Windows.Forms.Button();
            this.buttonSharpen = new System.Windows.Forms.Button();
            this.textBoxATolerance = new System.Windows.Forms.TextBox();
            this.labelA = new System.Windows.Forms.Label();
            this.textBoxBlueTolerance = new System.Windows.Forms.TextBox();
            this.labelBlue = new System.Windows.Forms.Label();
            this.textBoxGreenTolerance = new System.Windows.Forms.TextBox();
            this.labelGreen = new System.Windows.Forms.Label();
            this.textBoxRedTolerance = new System.Windows.Forms.TextBox();
            this.labelRed = new System.Windows.Forms.Label();
            this.textBoxSharpenedFile = new System.Windows.Forms.TextBox();
            this.labelSharpnerFilename = new System.Windows.Forms.Label();
            this.tabPageOffline = new System.Windows.Forms.TabPage();
            this.buttonCreateContoursFromData = new System.Windows.Forms.Button();
            this.buttonSaveElevationData = new System.Windows.Forms.Button();
            this.tabPageCreateTile = new System.Windows.Forms.TabPage();
            this.panelCreateTile = new System.Windows.Forms.Panel();
            this.textBoxTileNameToCreate = new System.Windows.Forms.TextBox();
            this.labelTileNameToCreate = new System.Windows.Forms.Label();
            this.buttonCreateCustomTile = new System.Windows.Forms.Button();
            this.comboBoxTileSize = new System.Windows.Forms.ComboBox();
            this.labelTileSize = new System.Windows.Forms.Label();
            this.textBoxNewTileCentreLatitude = new System.Windows.Forms.TextBox();
            this.labelNewTileCentreLatitude = new System.Windows.Forms.Label();
            this.textBoxNewTileCentreLongitude = new System.Windows.Forms.TextBox();
            this.labelCentreLongitude = new System.Windows.Forms.Label();
            this.buttonSelectTileBottomRight = new System.Windows.Forms.Button();
            this.textBoxTileBottomRight = new System.Windows.Forms.TextBox();
            this.buttonSelectTileBottomLeft = new System.Windows.Forms.Button();
            this.textBoxTileBottomLeft = new System.Windows.Forms.TextBox();
            this.buttonSelectTileTopRight = new System.Windows.Forms.Button();
            this.textBoxTileTopRight = new System.Windows.Forms.TextBox();
            this.buttonSelectTileTopLeft = new System.Windows.Forms.Button();
            this.textBoxTileTopLeft = new System.Windows.Forms.TextBox();
            this.tabImageFormer.SuspendLayout();
            this.tabPageInitialise.SuspendLayout();
            this.panelSRTMInfo.SuspendLayout();
            this.panelImageProperties.SuspendLayout();
            this.tabPageCreateContours.SuspendLayout();
            this.tabPageReviewImage.SuspendLayout();
            this.panelResolution.SuspendLayout();
            this.panelResize.SuspendLayout();
            this.panelCropPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSizer)).BeginInit();
            this.tabPageSharpner.SuspendLayout();
            this.panelSharpner.SuspendLayout();
            this.tabPageOffline.SuspendLayout();
            this.tabPageCreateTile.SuspendLayout();
            this.panelCreateTile.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabImageFormer
            // 
            this.tabImageFormer.Controls.Add(this.tabPageInitialise);
            this.tabImageFormer.Controls.Add(this.tabPageCreateContours);
            this.tabImageFormer.Controls.Add(this.tabPageReviewImage);
            this.tabImageFormer.Controls.Add(this.tabPageSharpner);
            this.tabImageFormer.Controls.Add(this.tabPageOffline);
            this.tabImageFormer.Controls.Add(this.tabPageCreateTile);
            this.tabImageFormer.Location = new System.Drawing.Point(3, 12);
            this.tabImageFormer.Name = "tabImageFormer";
            this.tabImageFormer.SelectedIndex = 0;
            this.tabImageFormer.Size = new System.Drawing.Size(1150, 900);
            this.tabImageFormer.TabIndex = 3;
            // 
            // tabPageInitialise
            // 
            this.tabPageInitialise.Controls.Add(this.panelSRTMInfo);
            this.tabPageInitialise.Controls.Add(this.textBoxElevationDataFilename);
            this.tabPageInitialise.Controls.Add(this.labelElevationDataFileName);
            this.tabPageInitialise.Controls.Add(this.labelDescribeTheImage);
            this.tabPageInitialise.Controls.Add(this.panelImageProperties);
            this.tabPageInitialise.Controls.Add(this.buttonFileToLoad);
            this.tabPageInitialise.Controls.Add(this.textBoxFileToLoad);
            this.tabPageInitialise.Controls.Add(this.labelFileToLoad);
            this.tabPageInitialise.Controls.Add(this.buttonLoadArchiveDirectory);
            this.tabPageInitialise.Controls.Add(this.textBoxArchiveDirectory);
            this.tabPageInitialise.Controls.Add(this.labelArchiveDirectory);
            this.tabPageInitialise.Location = new System.Drawing.Point(4, 24);
            this.tabPageInitialise.Name = "tabPageInitialise";
            this.tabPageInitialise.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInitialise.Size = new System.Drawing.Size(1142, 872);
            this.tabPageInitialise.TabIndex = 0;
            this.tabPageInitialise.Text = "Initialise";
            this.tabPageInitialise.UseVisualStyleBackColor = true;
            // 
            // panelSRTMInfo
            // 
            this.panelSRTMInfo.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.panelSRTMInfo.Controls.Add(this.buttonGetSRTMFile);
            this.panelSRTMInfo.Controls.Add(this.textBoxSRTMFile);
            this.panelSRTMInfo.Controls.Add(this.labelSRTMFile);
            this.panelSRTMInfo.Location = new System.Drawing.Point(35, 165);
            this.panelSRTMInfo.Name = "panelSRTMInfo";
            this.panelSRTMInfo.Size = new System.Drawing.Size(650, 200);
            this.panelSRTMInfo.TabIndex = 22;
            // 
            // buttonGetSRTMFile
            // 
            this.buttonGetSRTMFile.Location = new System.Drawing.Point(501, 12);
            this.buttonGetSRTMFile.Name = "buttonGetSRTMFile";
            this.buttonGetSRTMFile.Size = new System.Drawing.Size(75, 23);
            this.buttonGetSRTMFile.TabIndex = 2;
            this.buttonGetSRTMFile.Text = "Get File";
            this.buttonGetSRTMFile.UseVisualStyleBackColor = true;
            this.buttonGetSRTMFile.Click += new System.EventHandler(this.buttonGetSRTMFile_Click);
            // 
            // textBoxSRTMFile
            // 
            this.textBoxSRTMFile.Location = new System.Drawing.Point(78, 12);
            this.textBoxSRTMFile.Name = "textBoxSRTMFile";
            this.textBoxSRTMFile.Size = new System.Drawing.Size(401, 23);
            this.textBoxSRTMFile.TabIndex = 1;
            // 
            // labelSRTMFile
            // 
            this.labelSRTMFile.AutoSize = true;
            this.labelSRTMFile.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelSRTMFile.Location = new System.Drawing.Point(12, 20);
            this.labelSRTMFile.Name = "labelSRTMFile";
            this.labelSRTMFile.Size = new System.Drawing.Size(61, 15);
            this.labelSRTMFile.TabIndex = 0;
            this.labelSRTMFile.Text = "SRTM File:";
            // 
            // textBoxElevationDataFilename
            // 
            this.textBoxElevationDataFilename.Location = new System.Drawing.Point(232, 126);
            this.textBoxElevationDataFilename.Name = "textBoxElevationDataFilename";
            this.textBoxElevationDataFilename.Size = new System.Drawing.Size(407, 23);
            this.textBoxElevationDataFilename.TabIndex = 21;
            this.textBoxElevationDataFilename.Text = "ElevationData.txt";
            // 
            // labelElevationDataFileName
            // 
            this.labelElevationDataFileName.AutoSize = true;
            this.labelElevationDataFileName.Location = new System.Drawing.Point(35, 129);
            this.labelElevationDataFileName.Name = "labelElevationDataFileName";
            this.labelElevationDataFileName.Size = new System.Drawing.Size(133, 15);
            this.labelElevationDataFileName.TabIndex = 20;
            this.labelElevationDataFileName.Text = "Elevation data filename:";
            // 
            // labelDescribeTheImage
            // 
            this.labelDescribeTheImage.AutoSize = true;
            this.labelDescribeTheImage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescribeTheImage.Location = new System.Drawing.Point(35, 390);
            this.labelDescribeTheImage.Name = "labelDescribeTheImage";
            this.labelDescribeTheImage.Size = new System.Drawing.Size(109, 15);
            this.labelDescribeTheImage.TabIndex = 19;
            this.labelDescribeTheImage.Text = "Format the image:";
            // 
            // panelImageProperties
            // 
            this.panelImageProperties.BackColor = System.Drawing.Color.Red;
            this.panelImageProperties.Controls.Add(this.comboBoxDataPointRefinement);
            this.panelImageProperties.Controls.Add(this.comboBoxIncreaseDecrease);
            this.panelImageProperties.Controls.Add(this.comboBoxFillSensitivity);
            this.panelImageProperties.Controls.Add(this.labelFillSensitivity);
            this.panelImageProperties.Controls.Add(this.comboBoxAddImage);
            this.panelImageProperties.Controls.Add(this.labelAddImage);
            this.panelImageProperties.Controls.Add(this.textBoxTitle);
            this.panelImageProperties.Controls.Add(this.labelTitle);
            this.panelImageProperties.Controls.Add(this.textBoxTransparencyOfBackgroundImage);
            this.panelImageProperties.Controls.Add(this.labelTransparencyOfBackgroundImage);
            this.panelImageProperties.Controls.Add(this.textBoxNumberOfContours);
            this.panelImageProperties.Controls.Add(this.labelNumberOfContours);
            this.panelImageProperties.Controls.Add(this.comboBoxFillContours);
            this.panelImageProperties.Controls.Add(this.labelFillContours);
            this.panelImageProperties.Controls.Add(this.labelDataPointRefinement);
            this.panelImageProperties.Controls.Add(this.labelCentreLongtitude);
            this.panelImageProperties.Controls.Add(this.labelLongtitudeSpan);
            this.panelImageProperties.Controls.Add(this.textBoxCentreLongtitude);
            this.panelImageProperties.Controls.Add(this.textBoxLatitudeSpan);
            this.panelImageProperties.Controls.Add(this.textBoxLongtitudeSpan);
            this.panelImageProperties.Controls.Add(this.labelLatitudeSpan);
            this.panelImageProperties.Controls.Add(this.labelCentreLatitude);
            this.panelImageProperties.Controls.Add(this.textBoxCentreLatitude);
            this.panelImageProperties.Location = new System.Drawing.Point(35, 422);
            this.panelImageProperties.Name = "panelImageProperties";
            this.panelImageProperties.Size = new System.Drawing.Size(604, 328);
            this.panelImageProperties.TabIndex = 18;
            this.panelImageProperties.Tag = "Image Properties";
            // 
            // comboBoxDataPointRefinement
            // 
            this.comboBoxDataPointRefinement.FormattingEnabled = true;
            this.comboBoxDataPointRefinement.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.comboBoxDataPointRefinement.Location = new System.Drawing.Point(253, 88);
            this.comboBoxDataPointRefinement.Name = "comboBoxDataPointRefinement";
            this.comboBoxDataPointRefinement.Size = new System.Drawing.Size(87, 23);
            this.comboBoxDataPointRefinement.TabIndex = 31;
            this.comboBoxDataPointRefinement.Text = "0";
            // 
            // comboBoxIncreaseDecrease
            // 
            this.comboBoxIncreaseDecrease.FormattingEnabled = true;
            this.comboBoxIncreaseDecrease.Items.AddRange(new object[] {
            "Increase",
            "Decrease"});
            this.comboBoxIncreaseDecrease.Location = new System.Drawing.Point(346, 88);
            this.comboBoxIncreaseDecrease.Name = "comboBoxIncreaseDecrease";
            this.comboBoxIncreaseDecrease.Size = new System.Drawing.Size(73, 23);
            this.comboBoxIncreaseDecrease.TabIndex = 30;
            this.comboBoxIncreaseDecrease.Text = "Increase";
            // 
            // comboBoxFillSensitivity
            // 
            this.comboBoxFillSensitivity.FormattingEnabled = true;
            this.comboBoxFillSensitivity.Items.AddRange(new object[] {
            "8",
            "16",
            "32",
            "64",
            "128"});
            this.comboBoxFillSensitivity.Location = new System.Drawing.Point(464, 168);
            this.comboBoxFillSensitivity.Name = "comboBoxFillSensitivity";
            this.comboBoxFillSensitivity.Size = new System.Drawing.Size(121, 23);
            this.comboBoxFillSensitivity.TabIndex = 29;
            this.comboBoxFillSensitivity.Text = "8";
            // 
            // labelFillSensitivity
            // 
            this.labelFillSensitivity.AutoSize = true;
            this.labelFillSensitivity.Location = new System.Drawing.Point(368, 176);
            this.labelFillSensitivity.Name = "labelFillSensitivity";
            this.labelFillSensitivity.Size = new System.Drawing.Size(80, 15);
            this.labelFillSensitivity.TabIndex = 28;
            this.labelFillSensitivity.Text = "Fill sensitivity:";
            // 
            // comboBoxAddImage
            // 
            this.comboBoxAddImage.FormattingEnabled = true;
            this.comboBoxAddImage.Items.AddRange(new object[] {
            "yes",
            "no"});
            this.comboBoxAddImage.Location = new System.Drawing.Point(253, 245);
            this.comboBoxAddImage.Name = "comboBoxAddImage";
            this.comboBoxAddImage.Size = new System.Drawing.Size(91, 23);
            this.comboBoxAddImage.TabIndex = 27;
            this.comboBoxAddImage.Text = "yes";
            // 
            // labelAddImage
            // 
            this.labelAddImage.AutoSize = true;
            this.labelAddImage.Location = new System.Drawing.Point(12, 248);
            this.labelAddImage.Name = "labelAddImage";
            this.labelAddImage.Size = new System.Drawing.Size(68, 15);
            this.labelAddImage.TabIndex = 26;
            this.labelAddImage.Text = "Add Image:";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(53, 284);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(287, 23);
            this.textBoxTitle.TabIndex = 25;
            this.textBoxTitle.Text = "Contour Map";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(12, 292);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(36, 15);
            this.labelTitle.TabIndex = 24;
            this.labelTitle.Text = "Title: ";
            // 
            // textBoxTransparencyOfBackgroundImage
            // 
            this.textBoxTransparencyOfBackgroundImage.Location = new System.Drawing.Point(253, 207);
            this.textBoxTransparencyOfBackgroundImage.Name = "textBoxTransparencyOfBackgroundImage";
            this.textBoxTransparencyOfBackgroundImage.Size = new System.Drawing.Size(87, 23);
            this.textBoxTransparencyOfBackgroundImage.TabIndex = 23;
            this.textBoxTransparencyOfBackgroundImage.Text = "50";
            this.textBoxTransparencyOfBackgroundImage.TextChanged += new System.EventHandler(this.textBoxTransparencyOfBackgroundImage_TextChanged);
            // 
            // labelTransparencyOfBackgroundImage
            // 
            this.labelTransparencyOfBackgroundImage.AutoSize = true;
            this.labelTransparencyOfBackgroundImage.Location = new System.Drawing.Point(12, 210);
            this.labelTransparencyOfBackgroundImage.Name = "labelTransparencyOfBackgroundImage";
            this.labelTransparencyOfBackgroundImage.Size = new System.Drawing.Size(215, 15);
            this.labelTransparencyOfBackgroundImage.TabIndex = 22;
            this.labelTransparencyOfBackgroundImage.Text = "Transparency of Background Image:(%)";
            this.labelTransparencyOfBackgroundImage.Click += new System.EventHandler(this.labelTransparencyOfBackgroundImage_Click);
            // 
            // textBoxNumberOfContours
            // 
            this.textBoxNumberOfContours.Location = new System.Drawing.Point(253, 133);
            this.textBoxNumberOfContours.Name = "textBoxNumberOfContours";
            this.textBoxNumberOfContours.Size = new System.Drawing.Size(87, 23);
            this.textBoxNumberOfContours.TabIndex = 21;
            this.textBoxNumberOfContours.Text = "12";
            // 
            // labelNumberOfContours
            // 
            this.labelNumberOfContours.AutoSize = true;
            this.labelNumberOfContours.Location = new System.Drawing.Point(12, 133);
            this.labelNumberOfContours.Name = "labelNumberOfContours";
            this.labelNumberOfContours.Size = new System.Drawing.Size(120, 15);
            this.labelNumberOfContours.TabIndex = 20;
            this.labelNumberOfContours.Text = "Number of Contours:";
            // 
            // comboBoxFillContours
            // 
            this.comboBoxFillContours.FormattingEnabled = true;
            this.comboBoxFillContours.Items.AddRange(new object[] {
            "yesWithContours",
            "yesWithoutContours",
            "no"});
            this.comboBoxFillContours.Location = new System.Drawing.Point(253, 168);
            this.comboBoxFillContours.Name = "comboBoxFillContours";
            this.comboBoxFillContours.Size = new System.Drawing.Size(87, 23);
            this.comboBoxFillContours.TabIndex = 19;
            this.comboBoxFillContours.Text = "yesWithContours";
            // 
            // labelFillContours
            // 
            this.labelFillContours.AutoSize = true;
            this.labelFillContours.Location = new System.Drawing.Point(12, 176);
            this.labelFillContours.Name = "labelFillContours";
            this.labelFillContours.Size = new System.Drawing.Size(77, 15);
            this.labelFillContours.TabIndex = 18;
            this.labelFillContours.Text = "Fill Contours:";
            // 
            // labelDataPointRefinement
            // 
            this.labelDataPointRefinement.AutoSize = true;
            this.labelDataPointRefinement.Location = new System.Drawing.Point(12, 96);
            this.labelDataPointRefinement.Name = "labelDataPointRefinement";
            this.labelDataPointRefinement.Size = new System.Drawing.Size(126, 15);
            this.labelDataPointRefinement.TabIndex = 16;
            this.labelDataPointRefinement.Text = "Data point refinement:";
            // 
            // labelCentreLongtitude
            // 
            this.labelCentreLongtitude.AutoSize = true;
            this.labelCentreLongtitude.Location = new System.Drawing.Point(12, 21);
            this.labelCentreLongtitude.Name = "labelCentreLongtitude";
            this.labelCentreLongtitude.Size = new System.Drawing.Size(102, 15);
            this.labelCentreLongtitude.TabIndex = 8;
            this.labelCentreLongtitude.Text = "Centre Longitude:";
            // 
            // labelLongtitudeSpan
            // 
            this.labelLongtitudeSpan.AutoSize = true;
            this.labelLongtitudeSpan.Location = new System.Drawing.Point(12, 59);
            this.labelLongtitudeSpan.Name = "labelLongtitudeSpan";
            this.labelLongtitudeSpan.Size = new System.Drawing.Size(93, 15);
            this.labelLongtitudeSpan.TabIndex = 14;
            this.labelLongtitudeSpan.Text = "Longitude Span:";
            // 
            // textBoxCentreLongtitude
            // 
            this.textBoxCentreLongtitude.Location = new System.Drawing.Point(124, 13);
            this.textBoxCentreLongtitude.Name = "textBoxCentreLongtitude";
            this.textBoxCentreLongtitude.Size = new System.Drawing.Size(109, 23);
            this.textBoxCentreLongtitude.TabIndex = 9;
            this.textBoxCentreLongtitude.Text = "-0.001545";
            // 
            // textBoxLatitudeSpan
            // 
            this.textBoxLatitudeSpan.Location = new System.Drawing.Point(368, 51);
            this.textBoxLatitudeSpan.Name = "textBoxLatitudeSpan";
            this.textBoxLatitudeSpan.Size = new System.Drawing.Size(64, 23);
            this.textBoxLatitudeSpan.TabIndex = 13;
            this.textBoxLatitudeSpan.Text = "0.02";
            // 
            // textBoxLongtitudeSpan
            // 
            this.textBoxLongtitudeSpan.Location = new System.Drawing.Point(124, 51);
            this.textBoxLongtitudeSpan.Name = "textBoxLongtitudeSpan";
            this.textBoxLongtitudeSpan.Size = new System.Drawing.Size(72, 23);
            this.textBoxLongtitudeSpan.TabIndex = 15;
            this.textBoxLongtitudeSpan.Text = "0.044";
            // 
            // labelLatitudeSpan
            // 
            this.labelLatitudeSpan.AutoSize = true;
            this.labelLatitudeSpan.Location = new System.Drawing.Point(253, 54);
            this.labelLatitudeSpan.Name = "labelLatitudeSpan";
            this.labelLatitudeSpan.Size = new System.Drawing.Size(82, 15);
            this.labelLatitudeSpan.TabIndex = 12;
            this.labelLatitudeSpan.Text = "Latitude Span:";
            // 
            // labelCentreLatitude
            // 
            this.labelCentreLatitude.AutoSize = true;
            this.labelCentreLatitude.Location = new System.Drawing.Point(253, 21);
            this.labelCentreLatitude.Name = "labelCentreLatitude";
            this.labelCentreLatitude.Size = new System.Drawing.Size(91, 15);
            this.labelCentreLatitude.TabIndex = 10;
            this.labelCentreLatitude.Text = "Centre Latitude:";
            // 
            // textBoxCentreLatitude
            // 
            this.textBoxCentreLatitude.Location = new System.Drawing.Point(368, 13);
            this.textBoxCentreLatitude.Name = "textBoxCentreLatitude";
            this.textBoxCentreLatitude.Size = new System.Drawing.Size(111, 23);
            this.textBoxCentreLatitude.TabIndex = 11;
            this.textBoxCentreLatitude.Text = "51.477928";
            // 
            // buttonFileToLoad
            // 
            this.buttonFileToLoad.Location = new System.Drawing.Point(610, 67);
            this.buttonFileToLoad.Name = "buttonFileToLoad";
            this.buttonFileToLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonFileToLoad.TabIndex = 7;
            this.buttonFileToLoad.Text = "Get File";
            this.buttonFileToLoad.UseVisualStyleBackColor = true;
            this.buttonFileToLoad.Click += new System.EventHandler(this.buttonFileToLoad_Click);
            // 
            // textBoxFileToLoad
            // 
            this.textBoxFileToLoad.Location = new System.Drawing.Point(177, 72);
            this.textBoxFileToLoad.Name = "textBoxFileToLoad";
            this.textBoxFileToLoad.Size = new System.Drawing.Size(407, 23);
            this.textBoxFileToLoad.TabIndex = 6;
            this.textBoxFileToLoad.Text = "ContourAndMap.jpg";
            // 
            // labelFileToLoad
            // 
            this.labelFileToLoad.AutoSize = true;
            this.labelFileToLoad.Location = new System.Drawing.Point(35, 75);
            this.labelFileToLoad.Name = "labelFileToLoad";
            this.labelFileToLoad.Size = new System.Drawing.Size(73, 15);
            this.labelFileToLoad.TabIndex = 5;
            this.labelFileToLoad.Text = "File To Load:";
            // 
            // buttonLoadArchiveDirectory
            // 
            this.buttonLoadArchiveDirectory.Location = new System.Drawing.Point(610, 23);
            this.buttonLoadArchiveDirectory.Name = "buttonLoadArchiveDirectory";
            this.buttonLoadArchiveDirectory.Size = new System.Drawing.Size(75, 23);
            this.buttonLoadArchiveDirectory.TabIndex = 2;
            this.buttonLoadArchiveDirectory.Text = "...";
            this.buttonLoadArchiveDirectory.UseVisualStyleBackColor = true;
            this.buttonLoadArchiveDirectory.Click += new System.EventHandler(this.buttonLoadArchiveDirectory_Click);
            // 
            // textBoxArchiveDirectory
            // 
            this.textBoxArchiveDirectory.Location = new System.Drawing.Point(177, 24);
            this.textBoxArchiveDirectory.Name = "textBoxArchiveDirectory";
            this.textBoxArchiveDirectory.Size = new System.Drawing.Size(407, 23);
            this.textBoxArchiveDirectory.TabIndex = 1;
            // 
            // labelArchiveDirectory
            // 
            this.labelArchiveDirectory.AutoSize = true;
            this.labelArchiveDirectory.Location = new System.Drawing.Point(35, 27);
            this.labelArchiveDirectory.Name = "labelArchiveDirectory";
            this.labelArchiveDirectory.Size = new System.Drawing.Size(101, 15);
            this.labelArchiveDirectory.TabIndex = 0;
            this.labelArchiveDirectory.Text = "Archive Directory:";
            // 
            // tabPageCreateContours
            // 
            this.tabPageCreateContours.Controls.Add(this.comboBoxPlotOption);
            this.tabPageCreateContours.Controls.Add(this.buttonContourPlot);
            this.tabPageCreateContours.Location = new System.Drawing.Point(4, 24);
            this.tabPageCreateContours.Name = "tabPageCreateContours";
            this.tabPageCreateContours.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCreateContours.Size = new System.Drawing.Size(1142, 872);
            this.tabPageCreateContours.TabIndex = 1;
            this.tabPageCreateContours.Text = "Create Contours";
            this.tabPageCreateContours.UseVisualStyleBackColor = true;
            // 
            // comboBoxPlotOption
            // 
            this.comboBoxPlotOption.FormattingEnabled = true;
            this.comboBoxPlotOption.Items.AddRange(new object[] {
            "Option1",
            "Option2"});
            this.comboBoxPlotOption.Location = new System.Drawing.Point(129, 56);
            this.comboBoxPlotOption.Name = "comboBoxPlotOption";
            this.comboBoxPlotOption.Size = new System.Drawing.Size(121, 23);
            this.comboBoxPlotOption.TabIndex = 4;
            this.comboBoxPlotOption.Text = "Option1";
            // 
            // buttonContourPlot
            // 
            this.buttonContourPlot.Location = new System.Drawing.Point(35, 24);
            this.buttonContourPlot.Name = "buttonContourPlot";
            this.buttonContourPlot.Size = new System.Drawing.Size(75, 55);
            this.buttonContourPlot.TabIndex = 3;
            this.buttonContourPlot.Text = "Get Contour Map";
            this.buttonContourPlot.UseVisualStyleBackColor = true;
            this.buttonContourPlot.Click += new System.EventHandler(this.buttonContourPlot_Click);
            // 
            // tabPageReviewImage
            // 
            this.tabPageReviewImage.Controls.Add(this.panelResolution);
            this.tabPageReviewImage.Controls.Add(this.panelResize);
            this.tabPageReviewImage.Controls.Add(this.panelCropPanel);
            this.tabPageReviewImage.Controls.Add(this.pictureBoxSizer);
            this.tabPageReviewImage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageReviewImage.Location = new System.Drawing.Point(4, 24);
            this.tabPageReviewImage.Name = "tabPageReviewImage";
            this.tabPageReviewImage.Size = new System.Drawing.Size(1142, 872);
            this.tabPageReviewImage.TabIndex = 2;
            this.tabPageReviewImage.Text = "Review Background Image";
            this.tabPageReviewImage.UseVisualStyleBackColor = true;
            // 
            // panelResolution
            // 
            this.panelResolution.BackColor = System.Drawing.Color.Tan;
            this.panelResolution.Controls.Add(this.comboBoxFiletype);
            this.panelResolution.Controls.Add(this.textBoxFilenameForNewResolution);
            this.panelResolution.Controls.Add(this.labelFilenameForNewResolution);
            this.panelResolution.Controls.Add(this.buttonResolution);
            this.panelResolution.Location = new System.Drawing.Point(593, 188);
            this.panelResolution.Name = "panelResolution";
            this.panelResolution.Size = new System.Drawing.Size(392, 131);
            this.panelResolution.TabIndex = 16;
            // 
            // comboBoxFiletype
            // 
            this.comboBoxFiletype.FormattingEnabled = true;
            this.comboBoxFiletype.Items.AddRange(new object[] {
            ".jpg",
            ".png",
            ".bmp"});
            this.comboBoxFiletype.Location = new System.Drawing.Point(282, 55);
            this.comboBoxFiletype.Name = "comboBoxFiletype";
            this.comboBoxFiletype.Size = new System.Drawing.Size(63, 23);
            this.comboBoxFiletype.TabIndex = 5;
            this.comboBoxFiletype.Text = ".jpg";
            // 
            // textBoxFilenameForNewResolution
            // 
            this.textBoxFilenameForNewResolution.Location = new System.Drawing.Point(91, 55);
            this.textBoxFilenameForNewResolution.Name = "textBoxFilenameForNewResolution";
            this.textBoxFilenameForNewResolution.Size = new System.Drawing.Size(182, 23);
            this.textBoxFilenameForNewResolution.TabIndex = 4;
            // 
            // labelFilenameForNewResolution
            // 
            this.labelFilenameForNewResolution.AutoSize = true;
            this.labelFilenameForNewResolution.Location = new System.Drawing.Point(17, 63);
            this.labelFilenameForNewResolution.Name = "labelFilenameForNewResolution";
            this.labelFilenameForNewResolution.Size = new System.Drawing.Size(60, 15);
            this.labelFilenameForNewResolution.TabIndex = 3;
            this.labelFilenameForNewResolution.Text = "Filename:";
            // 
            // buttonResolution
            // 
            this.buttonResolution.Location = new System.Drawing.Point(276, 84);
            this.buttonResolution.Name = "buttonResolution";
            this.buttonResolution.Size = new System.Drawing.Size(100, 44);
            this.buttonResolution.TabIndex = 2;
            this.buttonResolution.Text = "2 x Upscale";
            this.buttonResolution.UseVisualStyleBackColor = true;
            this.buttonResolution.Click += new System.EventHandler(this.buttonResolution_Click);
            // 
            // panelResize
            // 
            this.panelResize.BackColor = System.Drawing.Color.SandyBrown;
            this.panelResize.Controls.Add(this.labelImageHeights);
            this.panelResize.Controls.Add(this.labelImageWidth);
            this.panelResize.Controls.Add(this.textBoxImageHeight);
            this.panelResize.Controls.Add(this.buttonLoadImageForResize);
            this.panelResize.Controls.Add(this.buttonResizePictureBox);
            this.panelResize.Controls.Add(this.textBoxImageWidth);
            this.panelResize.Location = new System.Drawing.Point(593, 340);
            this.panelResize.Name = "panelResize";
            this.panelResize.Size = new System.Drawing.Size(392, 169);
            this.panelResize.TabIndex = 15;
            // 
            // labelImageHeights
            // 
            this.labelImageHeights.AutoSize = true;
            this.labelImageHeights.Location = new System.Drawing.Point(17, 9);
            this.labelImageHeights.Name = "labelImageHeights";
            this.labelImageHeights.Size = new System.Drawing.Size(126, 15);
            this.labelImageHeights.TabIndex = 4;
            this.labelImageHeights.Text = "Image Height (pixels)";
            // 
            // labelImageWidth
            // 
            this.labelImageWidth.AutoSize = true;
            this.labelImageWidth.Location = new System.Drawing.Point(17, 56);
            this.labelImageWidth.Name = "labelImageWidth";
            this.labelImageWidth.Size = new System.Drawing.Size(122, 15);
            this.labelImageWidth.TabIndex = 5;
            this.labelImageWidth.Text = "Image Width (pixels)";
            // 
            // textBoxImageHeight
            // 
            this.textBoxImageHeight.Location = new System.Drawing.Point(173, 6);
            this.textBoxImageHeight.Name = "textBoxImageHeight";
            this.textBoxImageHeight.Size = new System.Drawing.Size(100, 23);
            this.textBoxImageHeight.TabIndex = 1;
            // 
            // buttonLoadImageForResize
            // 
            this.buttonLoadImageForResize.Location = new System.Drawing.Point(27, 97);
            this.buttonLoadImageForResize.Name = "buttonLoadImageForResize";
            this.buttonLoadImageForResize.Size = new System.Drawing.Size(75, 45);
            this.buttonLoadImageForResize.TabIndex = 6;
            this.buttonLoadImageForResize.Text = "Load Image";
            this.buttonLoadImageForResize.UseVisualStyleBackColor = true;
            this.buttonLoadImageForResize.Click += new System.EventHandler(this.buttonLoadImageForResize_Click);
            // 
            // buttonResizePictureBox
            // 
            this.buttonResizePictureBox.Location = new System.Drawing.Point(173, 97);
            this.buttonResizePictureBox.Name = "buttonResizePictureBox";
            this.buttonResizePictureBox.Size = new System.Drawing.Size(75, 45);
            this.buttonResizePictureBox.TabIndex = 3;
            this.buttonResizePictureBox.Text = "Resize";
            this.buttonResizePictureBox.UseVisualStyleBackColor = true;
            this.buttonResizePictureBox.Click += new System.EventHandler(this.buttonResizePictureBox_Click);
            // 
            // textBoxImageWidth
            // 
            this.textBoxImageWidth.Location = new System.Drawing.Point(173, 53);
            this.textBoxImageWidth.Name = "textBoxImageWidth";
            this.textBoxImageWidth.Size = new System.Drawing.Size(100, 23);
            this.textBoxImageWidth.TabIndex = 2;
            // 
            // panelCropPanel
            // 
            this.panelCropPanel.BackColor = System.Drawing.Color.Peru;
            this.panelCropPanel.Controls.Add(this.comboBoxPallettoSaveFileType);
            this.panelCropPanel.Controls.Add(this.labelBottomBorderPerCent);
            this.panelCropPanel.Controls.Add(this.textBoxBottomBorder);
            this.panelCropPanel.Controls.Add(this.labelBottomBorder);
            this.panelCropPanel.Controls.Add(this.labelTopBorderPerCent);
            this.panelCropPanel.Controls.Add(this.textBoxTopBorder);
            this.panelCropPanel.Controls.Add(this.labelTopBorder);
            this.panelCropPanel.Controls.Add(this.labelRightBorderPerCent);
            this.panelCropPanel.Controls.Add(this.textBoxRightBorder);
            this.panelCropPanel.Controls.Add(this.labelRightBorder);
            this.panelCropPanel.Controls.Add(this.labelLeftBorder);
            this.panelCropPanel.Controls.Add(this.labeCropImage);
            this.panelCropPanel.Controls.Add(this.labelFilenameForCroppedImage);
            this.panelCropPanel.Controls.Add(this.textBoxFilenameForCroppedImage);
            this.panelCropPanel.Controls.Add(this.buttonSaveImage);
            this.panelCropPanel.Controls.Add(this.textBoxLeftBorder);
            this.panelCropPanel.Controls.Add(this.labelLeftBorderPerCent);
            this.panelCropPanel.Controls.Add(this.buttonCropImage);
            this.panelCropPanel.Location = new System.Drawing.Point(593, 532);
            this.panelCropPanel.Name = "panelCropPanel";
            this.panelCropPanel.Size = new System.Drawing.Size(392, 247);
            this.panelCropPanel.TabIndex = 14;
            // 
            // comboBoxPallettoSaveFileType
            // 
            this.comboBoxPallettoSaveFileType.FormattingEnabled = true;
            this.comboBoxPallettoSaveFileType.Items.AddRange(new object[] {
            ".jpg",
            ".png",
            ".bmp",
            ".gif"});
            this.comboBoxPallettoSaveFileType.Location = new System.Drawing.Point(209, 209);
            this.comboBoxPallettoSaveFileType.Name = "comboBoxPallettoSaveFileType";
            this.comboBoxPallettoSaveFileType.Size = new System.Drawing.Size(51, 23);
            this.comboBoxPallettoSaveFileType.TabIndex = 24;
            this.comboBoxPallettoSaveFileType.Text = ".jpg";
            // 
            // labelBottomBorderPerCent
            // 
            this.labelBottomBorderPerCent.AutoSize = true;
            this.labelBottomBorderPerCent.Location = new System.Drawing.Point(197, 150);
            this.labelBottomBorderPerCent.Name = "labelBottomBorderPerCent";
            this.labelBottomBorderPerCent.Size = new System.Drawing.Size(17, 15);
            this.labelBottomBorderPerCent.TabIndex = 23;
            this.labelBottomBorderPerCent.Text = "%";
            // 
            // textBoxBottomBorder
            // 
            this.textBoxBottomBorder.Location = new System.Drawing.Point(113, 142);
            this.textBoxBottomBorder.Name = "textBoxBottomBorder";
            this.textBoxBottomBorder.Size = new System.Drawing.Size(78, 23);
            this.textBoxBottomBorder.TabIndex = 22;
            this.textBoxBottomBorder.Text = "10";
            // 
            // labelBottomBorder
            // 
            this.labelBottomBorder.AutoSize = true;
            this.labelBottomBorder.Location = new System.Drawing.Point(12, 145);
            this.labelBottomBorder.Name = "labelBottomBorder";
            this.labelBottomBorder.Size = new System.Drawing.Size(95, 15);
            this.labelBottomBorder.TabIndex = 21;
            this.labelBottomBorder.Text = "Bottom Border:";
            // 
            // labelTopBorderPerCent
            // 
            this.labelTopBorderPerCent.AutoSize = true;
            this.labelTopBorderPerCent.Location = new System.Drawing.Point(197, 112);
            this.labelTopBorderPerCent.Name = "labelTopBorderPerCent";
            this.labelTopBorderPerCent.Size = new System.Drawing.Size(17, 15);
            this.labelTopBorderPerCent.TabIndex = 20;
            this.labelTopBorderPerCent.Text = "%";
            // 
            // textBoxTopBorder
            // 
            this.textBoxTopBorder.Location = new System.Drawing.Point(114, 106);
            this.textBoxTopBorder.Name = "textBoxTopBorder";
            this.textBoxTopBorder.Size = new System.Drawing.Size(77, 23);
            this.textBoxTopBorder.TabIndex = 19;
            this.textBoxTopBorder.Text = "10";
            // 
            // labelTopBorder
            // 
            this.labelTopBorder.AutoSize = true;
            this.labelTopBorder.Location = new System.Drawing.Point(12, 112);
            this.labelTopBorder.Name = "labelTopBorder";
            this.labelTopBorder.Size = new System.Drawing.Size(72, 15);
            this.labelTopBorder.TabIndex = 18;
            this.labelTopBorder.Text = "Top Border:";
            // 
            // labelRightBorderPerCent
            // 
            this.labelRightBorderPerCent.AutoSize = true;
            this.labelRightBorderPerCent.Location = new System.Drawing.Point(197, 85);
            this.labelRightBorderPerCent.Name = "labelRightBorderPerCent";
            this.labelRightBorderPerCent.Size = new System.Drawing.Size(17, 15);
            this.labelRightBorderPerCent.TabIndex = 17;
            this.labelRightBorderPerCent.Text = "%";
            // 
            // textBoxRightBorder
            // 
            this.textBoxRightBorder.Location = new System.Drawing.Point(116, 77);
            this.textBoxRightBorder.Name = "textBoxRightBorder";
            this.textBoxRightBorder.Size = new System.Drawing.Size(75, 23);
            this.textBoxRightBorder.TabIndex = 16;
            this.textBoxRightBorder.Text = "10";
            // 
            // labelRightBorder
            // 
            this.labelRightBorder.AutoSize = true;
            this.labelRightBorder.Location = new System.Drawing.Point(12, 80);
            this.labelRightBorder.Name = "labelRightBorder";
            this.labelRightBorder.Size = new System.Drawing.Size(82, 15);
            this.labelRightBorder.TabIndex = 15;
            this.labelRightBorder.Text = "Right Border:";
            // 
            // labelLeftBorder
            // 
            this.labelLeftBorder.AutoSize = true;
            this.labelLeftBorder.Location = new System.Drawing.Point(12, 51);
            this.labelLeftBorder.Name = "labelLeftBorder";
            this.labelLeftBorder.Size = new System.Drawing.Size(75, 15);
            this.labelLeftBorder.TabIndex = 14;
            this.labelLeftBorder.Text = "Left Border:";
            // 
            // labeCropImage
            // 
            this.labeCropImage.AutoSize = true;
            this.labeCropImage.Location = new System.Drawing.Point(12, 11);
            this.labeCropImage.Name = "labeCropImage";
            this.labeCropImage.Size = new System.Drawing.Size(90, 15);
            this.labeCropImage.TabIndex = 7;
            this.labeCropImage.Text = "Crop Image by:";
            // 
            // labelFilenameForCroppedImage
            // 
            this.labelFilenameForCroppedImage.AutoSize = true;
            this.labelFilenameForCroppedImage.Location = new System.Drawing.Point(17, 187);
            this.labelFilenameForCroppedImage.Name = "labelFilenameForCroppedImage";
            this.labelFilenameForCroppedImage.Size = new System.Drawing.Size(60, 15);
            this.labelFilenameForCroppedImage.TabIndex = 12;
            this.labelFilenameForCroppedImage.Text = "Filename:";
            // 
            // textBoxFilenameForCroppedImage
            // 
            this.textBoxFilenameForCroppedImage.Location = new System.Drawing.Point(17, 209);
            this.textBoxFilenameForCroppedImage.Name = "textBoxFilenameForCroppedImage";
            this.textBoxFilenameForCroppedImage.Size = new System.Drawing.Size(186, 23);
            this.textBoxFilenameForCroppedImage.TabIndex = 13;
            // 
            // buttonSaveImage
            // 
            this.buttonSaveImage.Location = new System.Drawing.Point(301, 187);
            this.buttonSaveImage.Name = "buttonSaveImage";
            this.buttonSaveImage.Size = new System.Drawing.Size(75, 45);
            this.buttonSaveImage.TabIndex = 11;
            this.buttonSaveImage.Text = "Save Image";
            this.buttonSaveImage.UseVisualStyleBackColor = true;
            this.buttonSaveImage.Click += new System.EventHandler(this.buttonSaveImage_Click);
            // 
            // textBoxLeftBorder
            // 
            this.textBoxLeftBorder.Location = new System.Drawing.Point(116, 43);
            this.textBoxLeftBorder.Name = "textBoxLeftBorder";
            this.textBoxLeftBorder.Size = new System.Drawing.Size(75, 23);
            this.textBoxLeftBorder.TabIndex = 8;
            this.textBoxLeftBorder.Text = "10";
            // 
            // labelLeftBorderPerCent
            // 
            this.labelLeftBorderPerCent.AutoSize = true;
            this.labelLeftBorderPerCent.Location = new System.Drawing.Point(197, 51);
            this.labelLeftBorderPerCent.Name = "labelLeftBorderPerCent";
            this.labelLeftBorderPerCent.Size = new System.Drawing.Size(17, 15);
            this.labelLeftBorderPerCent.TabIndex = 9;
            this.labelLeftBorderPerCent.Text = "%";
            // 
            // buttonCropImage
            // 
            this.buttonCropImage.Location = new System.Drawing.Point(301, 141);
            this.buttonCropImage.Name = "buttonCropImage";
            this.buttonCropImage.Size = new System.Drawing.Size(75, 23);
            this.buttonCropImage.TabIndex = 10;
            this.buttonCropImage.Text = "Crop";
            this.buttonCropImage.UseVisualStyleBackColor = true;
            this.buttonCropImage.Click += new System.EventHandler(this.buttonCropImage_Click);
            this.buttonCropImage.Paint += new System.Windows.Forms.PaintEventHandler(this.buttonCropImage_Paint);
            // 
            // pictureBoxSizer
            // 
            this.pictureBoxSizer.BackColor = System.Drawing.Color.DodgerBlue;
            this.pictureBoxSizer.Location = new System.Drawing.Point(18, 29);
            this.pictureBoxSizer.Name = "pictureBoxSizer";
            this.pictureBoxSizer.Size = new System.Drawing.Size(535, 497);
            this.pictureBoxSizer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSizer.TabIndex = 0;
            this.pictureBoxSizer.TabStop = false;
            // 
            // tabPageSharpner
            // 
            this.tabPageSharpner.Controls.Add(this.panelSharpner);
            this.tabPageSharpner.Location = new System.Drawing.Point(4, 24);
            this.tabPageSharpner.Name = "tabPageSharpner";
            this.tabPageSharpner.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSharpner.Size = new System.Drawing.Size(1142, 872);
            this.tabPageSharpner.TabIndex = 4;
            this.tabPageSharpner.Text = "Image Sharpner";
            this.tabPageSharpner.UseVisualStyleBackColor = true;
            // 
            // panelSharpner
            // 
            this.panelSharpner.BackColor = System.Drawing.Color.LightSalmon;
            this.panelSharpner.Controls.Add(this.buttonOneColour);
            this.panelSharpner.Controls.Add(this.buttonSharpen);
            this.panelSharpner.Controls.Add(this.textBoxATolerance);
            this.panelSharpner.Controls.Add(this.labelA);
            this.panelSharpner.Controls.Add(this.textBoxBlueTolerance);
            this.panelSharpner.Controls.Add(this.labelBlue);
            this.panelSharpner.Controls.Add(this.textBoxGreenTolerance);
            this.panelSharpner.Controls.Add(this.labelGreen);
            this.panelSharpner.Controls.Add(this.textBoxRedTolerance);
            this.panelSharpner.Controls.Add(this.labelRed);
            this.panelSharpner.Controls.Add(this.textBoxSharpenedFile);
            this.panelSharpner.Controls.Add(this.labelSharpnerFilename);
            this.panelSharpner.Location = new System.Drawing.Point(29, 31);
            this.panelSharpner.Name = "panelSharpner";
            this.panelSharpner.Size = new System.Drawing.Size(293, 333);
            this.panelSharpner.TabIndex = 0;
            // 
            // buttonOneColour
            // 
            this.buttonOneColour.Location = new System.Drawing.Point(114, 224);
            this.buttonOneColour.Name = "buttonOneColour";
            this.buttonOneColour.Size = new System.Drawing.Size(75, 55);
            this.buttonOneColour.TabIndex = 1;
            this.buttonOneColour.Text = "One Colour";
            this.buttonOneColour.UseVisualStyleBackColor = true;
            this.buttonOneColour.Click += new System.EventHandler(this.buttonOneColour_Click);
            // 
            // buttonSharpen
            // 
            this.buttonSharpen.Location = new System.Drawing.Point(17, 224);
            this.buttonSharpen.Name = "buttonSharpen";
            this.buttonSharpen.Size = new System.Drawing.Size(75, 55);
            this.buttonSharpen.TabIndex = 1;
            this.buttonSharpen.Text = "Sharpen";
            this.buttonSharpen.UseVisualStyleBackColor = true;
            this.buttonSharpen.Click += new System.EventHandler(this.buttonSharpen_Click);
            // 
            // textBoxATolerance
            // 
            this.textBoxATolerance.Location = new System.Drawing.Point(64, 178);
            this.textBoxATolerance.Name = "textBoxATolerance";
            this.textBoxATolerance.Size = new System.Drawing.Size(61, 23);
            this.textBoxATolerance.TabIndex = 6;
            // 
            // labelA
            // 
            this.labelA.AutoSize = true;
            this.labelA.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelA.Location = new System.Drawing.Point(17, 181);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(18, 15);
            this.labelA.TabIndex = 5;
            this.labelA.Text = "A:";
            // 
            // textBoxBlueTolerance
            // 
            this.textBoxBlueTolerance.Location = new System.Drawing.Point(64, 144);
            this.textBoxBlueTolerance.Name = "textBoxBlueTolerance";
            this.textBoxBlueTolerance.Size = new System.Drawing.Size(61, 23);
            this.textBoxBlueTolerance.TabIndex = 4;
            // 
            // labelBlue
            // 
            this.labelBlue.AutoSize = true;
            this.labelBlue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBlue.Location = new System.Drawing.Point(17, 152);
            this.labelBlue.Name = "labelBlue";
            this.labelBlue.Size = new System.Drawing.Size(35, 15);
            this.labelBlue.TabIndex = 3;
            this.labelBlue.Text = "Blue:";
            // 
            // textBoxGreenTolerance
            // 
            this.textBoxGreenTolerance.Location = new System.Drawing.Point(64, 114);
            this.textBoxGreenTolerance.Name = "textBoxGreenTolerance";
            this.textBoxGreenTolerance.Size = new System.Drawing.Size(61, 23);
            this.textBoxGreenTolerance.TabIndex = 1;
            // 
            // labelGreen
            // 
            this.labelGreen.AutoSize = true;
            this.labelGreen.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGreen.Location = new System.Drawing.Point(17, 122);
            this.labelGreen.Name = "labelGreen";
            this.labelGreen.Size = new System.Drawing.Size(45, 15);
            this.labelGreen.TabIndex = 2;
            this.labelGreen.Text = "Green:";
            // 
            // textBoxRedTolerance
            // 
            this.textBoxRedTolerance.Location = new System.Drawing.Point(64, 86);
            this.textBoxRedTolerance.Name = "textBoxRedTolerance";
            this.textBoxRedTolerance.Size = new System.Drawing.Size(61, 23);
            this.textBoxRedTolerance.TabIndex = 1;
            // 
            // labelRed
            // 
            this.labelRed.AutoSize = true;
            this.labelRed.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRed.Location = new System.Drawing.Point(17, 94);
            this.labelRed.Name = "labelRed";
            this.labelRed.Size = new System.Drawing.Size(32, 15);
            this.labelRed.TabIndex = 1;
            this.labelRed.Text = "Red:";
            // 
            // textBoxSharpenedFile
            // 
            this.textBoxSharpenedFile.Location = new System.Drawing.Point(17, 50);
            this.textBoxSharpenedFile.Name = "textBoxSharpenedFile";
            this.textBoxSharpenedFile.Size = new System.Drawing.Size(193, 23);
            this.textBoxSharpenedFile.TabIndex = 1;
            // 
            // labelSharpnerFilename
            // 
            this.labelSharpnerFilename.AutoSize = true;
            this.labelSharpnerFilename.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSharpnerFilename.Location = new System.Drawing.Point(17, 21);
            this.labelSharpnerFilename.Name = "labelSharpnerFilename";
            this.labelSharpnerFilename.Size = new System.Drawing.Size(60, 15);
            this.labelSharpnerFilename.TabIndex = 0;
            this.labelSharpnerFilename.Text = "Filename:";
            // 
            // tabPageOffline
            // 
            this.tabPageOffline.Controls.Add(this.buttonCreateContoursFromData);
            this.tabPageOffline.Controls.Add(this.buttonSaveElevationData);
            this.tabPageOffline.Location = new System.Drawing.Point(4, 24);
            this.tabPageOffline.Name = "tabPageOffline";
            this.tabPageOffline.Size = new System.Drawing.Size(1142, 872);
            this.tabPageOffline.TabIndex = 3;
            this.tabPageOffline.Text = "Offline";
            this.tabPageOffline.UseVisualStyleBackColor = true;
            // 
            // buttonCreateContoursFromData
            // 
            this.buttonCreateContoursFromData.Location = new System.Drawing.Point(129, 36);
            this.buttonCreateContoursFromData.Name = "buttonCreateContoursFromData";
            this.buttonCreateContoursFromData.Size = new System.Drawing.Size(75, 68);
            this.buttonCreateContoursFromData.TabIndex = 1;
            this.buttonCreateContoursFromData.Text = "Create Contours FromData";
            this.buttonCreateContoursFromData.UseVisualStyleBackColor = true;
            this.buttonCreateContoursFromData.Click += new System.EventHandler(this.buttonCreateContoursFromData_Click);
            // 
            // buttonSaveElevationData
            // 
            this.buttonSaveElevationData.Location = new System.Drawing.Point(24, 36);
            this.buttonSaveElevationData.Name = "buttonSaveElevationData";
            this.buttonSaveElevationData.Size = new System.Drawing.Size(75, 68);
            this.buttonSaveElevationData.TabIndex = 0;
            this.buttonSaveElevationData.Text = "Save Elevation Data";
            this.buttonSaveElevationData.UseVisualStyleBackColor = true;
            this.buttonSaveElevationData.Click += new System.EventHandler(this.buttonSaveElevationData_Click);
            // 
            // tabPageCreateTile
            // 
            this.tabPageCreateTile.Controls.Add(this.panelCreateTile);
            this.tabPageCreateTile.Location = new System.Drawing.Point(4, 24);
            this.tabPageCreateTile.Name = "tabPageCreateTile";
            this.tabPageCreateTile.Size = new System.Drawing.Size(1142, 872);
            this.tabPageCreateTile.TabIndex = 5;
            this.tabPageCreateTile.Text = "Create Tile";
            this.tabPageCreateTile.UseVisualStyleBackColor = true;
            // 
            // panelCreateTile
            // 
            this.panelCreateTile.BackColor = System.Drawing.Color.LemonChiffon;
            this.panelCreateTile.Controls.Add(this.textBoxTileNameToCreate);
            this.panelCreateTile.Controls.Add(this.labelTileNameToCreate);
            this.panelCreateTile.Controls.Add(this.buttonCreateCustomTile);
            this.panelCreateTile.Controls.Add(this.comboBoxTileSize);
            this.panelCreateTile.Controls.Add(this.labelTileSize);
            this.panelCreateTile.Controls.Add(this.textBoxNewTileCentreLatitude);
            this.panelCreateTile.Controls.Add(this.labelNewTileCentreLatitude);
            this.panelCreateTile.Controls.Add(this.textBoxNewTileCentreLongitude);
            this.panelCreateTile.Controls.Add(this.labelCentreLongitude);
            this.panelCreateTile.Controls.Add(this.buttonSelectTileBottomRight);
            this.panelCreateTile.Controls.Add(this.textBoxTileBottomRight);
            this.panelCreateTile.Controls.Add(this.buttonSelectTileBottomLeft);
            this.panelCreateTile.Controls.Add(this.textBoxTileBottomLeft);
            this.panelCreateTile.Controls.Add(this.buttonSelectTileTopRight);
            this.panelCreateTile.Controls.Add(this.textBoxTileTopRight);
            this.panelCreateTile.Controls.Add(this.buttonSelectTileTopLeft);
            this.panelCreateTile.Controls.Add(this.textBoxTileTopLeft);
            this.panelCreateTile.Location = new System.Drawing.Point(15, 12);
            this.panelCreateTile.Name = "panelCreateTile";
            this.panelCreateTile.Size = new System.Drawing.Size(981, 401);
            this.panelCreateTile.TabIndex = 0;
            // 
            // textBoxTileNameToCreate
            // 
            this.textBoxTileNameToCreate.Location = new System.Drawing.Point(160, 87);
            this.textBoxTileNameToCreate.Name = "textBoxTileNameToCreate";
            this.textBoxTileNameToCreate.Size = new System.Drawing.Size(261, 23);
            this.textBoxTileNameToCreate.TabIndex = 16;
            // 
            // labelTileNameToCreate
            // 
            this.labelTileNameToCreate.AutoSize = true;
            this.labelTileNameToCreate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTileNameToCreate.Location = new System.Drawing.Point(12, 95);
            this.labelTileNameToCreate.Name = "labelTileNameToCreate";
            this.labelTileNameToCreate.Size = new System.Drawing.Size(122, 15);
            this.labelTileNameToCreate.TabIndex = 15;
            this.labelTileNameToCreate.Text = "Tile Name To Create:";
            // 
            // buttonCreateCustomTile
            // 
            this.buttonCreateCustomTile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCreateCustomTile.Location = new System.Drawing.Point(12, 236);
            this.buttonCreateCustomTile.Name = "buttonCreateCustomTile";
            this.buttonCreateCustomTile.Size = new System.Drawing.Size(75, 54);
            this.buttonCreateCustomTile.TabIndex = 14;
            this.buttonCreateCustomTile.Text = "Create Custom Tile";
            this.buttonCreateCustomTile.UseVisualStyleBackColor = true;
            this.buttonCreateCustomTile.Click += new System.EventHandler(this.buttonCreateCustomTile_Click);
            // 
            // comboBoxTileSize
            // 
            this.comboBoxTileSize.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxTileSize.FormattingEnabled = true;
            this.comboBoxTileSize.Items.AddRange(new object[] {
            "5Deg",
            "30Deg"});
            this.comboBoxTileSize.Location = new System.Drawing.Point(74, 172);
            this.comboBoxTileSize.Name = "comboBoxTileSize";
            this.comboBoxTileSize.Size = new System.Drawing.Size(89, 23);
            this.comboBoxTileSize.TabIndex = 13;
            this.comboBoxTileSize.Text = "5Deg";
            // 
            // labelTileSize
            // 
            this.labelTileSize.AutoSize = true;
            this.labelTileSize.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTileSize.Location = new System.Drawing.Point(12, 175);
            this.labelTileSize.Name = "labelTileSize";
            this.labelTileSize.Size = new System.Drawing.Size(56, 15);
            this.labelTileSize.TabIndex = 12;
            this.labelTileSize.Text = "Tile Size:";
            // 
            // textBoxNewTileCentreLatitude
            // 
            this.textBoxNewTileCentreLatitude.Location = new System.Drawing.Point(427, 136);
            this.textBoxNewTileCentreLatitude.Name = "textBoxNewTileCentreLatitude";
            this.textBoxNewTileCentreLatitude.Size = new System.Drawing.Size(107, 23);
            this.textBoxNewTileCentreLatitude.TabIndex = 11;
            // 
            // labelNewTileCentreLatitude
            // 
            this.labelNewTileCentreLatitude.AutoSize = true;
            this.labelNewTileCentreLatitude.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNewTileCentreLatitude.Location = new System.Drawing.Point(289, 139);
            this.labelNewTileCentreLatitude.Name = "labelNewTileCentreLatitude";
            this.labelNewTileCentreLatitude.Size = new System.Drawing.Size(97, 15);
            this.labelNewTileCentreLatitude.TabIndex = 10;
            this.labelNewTileCentreLatitude.Text = "Centre Latitude:";
            // 
            // textBoxNewTileCentreLongitude
            // 
            this.textBoxNewTileCentreLongitude.Location = new System.Drawing.Point(160, 131);
            this.textBoxNewTileCentreLongitude.Name = "textBoxNewTileCentreLongitude";
            this.textBoxNewTileCentreLongitude.Size = new System.Drawing.Size(107, 23);
            this.textBoxNewTileCentreLongitude.TabIndex = 9;
            // 
            // labelCentreLongitude
            // 
            this.labelCentreLongitude.AutoSize = true;
            this.labelCentreLongitude.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCentreLongitude.Location = new System.Drawing.Point(12, 134);
            this.labelCentreLongitude.Name = "labelCentreLongitude";
            this.labelCentreLongitude.Size = new System.Drawing.Size(107, 15);
            this.labelCentreLongitude.TabIndex = 8;
            this.labelCentreLongitude.Text = "Centre Longitude:";
            // 
            // buttonSelectTileBottomRight
            // 
            this.buttonSelectTileBottomRight.Location = new System.Drawing.Point(906, 50);
            this.buttonSelectTileBottomRight.Name = "buttonSelectTileBottomRight";
            this.buttonSelectTileBottomRight.Size = new System.Drawing.Size(60, 23);
            this.buttonSelectTileBottomRight.TabIndex = 7;
            this.buttonSelectTileBottomRight.Text = "...";
            this.buttonSelectTileBottomRight.UseVisualStyleBackColor = true;
            this.buttonSelectTileBottomRight.Click += new System.EventHandler(this.buttonSelectTileBottomRight_Click);
            // 
            // textBoxTileBottomRight
            // 
            this.textBoxTileBottomRight.Location = new System.Drawing.Point(485, 50);
            this.textBoxTileBottomRight.Name = "textBoxTileBottomRight";
            this.textBoxTileBottomRight.Size = new System.Drawing.Size(415, 23);
            this.textBoxTileBottomRight.TabIndex = 6;
            // 
            // buttonSelectTileBottomLeft
            // 
            this.buttonSelectTileBottomLeft.Location = new System.Drawing.Point(428, 50);
            this.buttonSelectTileBottomLeft.Name = "buttonSelectTileBottomLeft";
            this.buttonSelectTileBottomLeft.Size = new System.Drawing.Size(51, 23);
            this.buttonSelectTileBottomLeft.TabIndex = 5;
            this.buttonSelectTileBottomLeft.Text = "...";
            this.buttonSelectTileBottomLeft.UseVisualStyleBackColor = true;
            this.buttonSelectTileBottomLeft.Click += new System.EventHandler(this.buttonSelectTileBottomLeft_Click);
            // 
            // textBoxTileBottomLeft
            // 
            this.textBoxTileBottomLeft.Location = new System.Drawing.Point(12, 50);
            this.textBoxTileBottomLeft.Name = "textBoxTileBottomLeft";
            this.textBoxTileBottomLeft.Size = new System.Drawing.Size(409, 23);
            this.textBoxTileBottomLeft.TabIndex = 4;
            // 
            // buttonSelectTileTopRight
            // 
            this.buttonSelectTileTopRight.Location = new System.Drawing.Point(906, 13);
            this.buttonSelectTileTopRight.Name = "buttonSelectTileTopRight";
            this.buttonSelectTileTopRight.Size = new System.Drawing.Size(60, 23);
            this.buttonSelectTileTopRight.TabIndex = 3;
            this.buttonSelectTileTopRight.Text = "...";
            this.buttonSelectTileTopRight.UseVisualStyleBackColor = true;
            this.buttonSelectTileTopRight.Click += new System.EventHandler(this.buttonSelectTileTopRight_Click);
            // 
            // textBoxTileTopRight
            // 
            this.textBoxTileTopRight.Location = new System.Drawing.Point(485, 13);
            this.textBoxTileTopRight.Name = "textBoxTileTopRight";
            this.textBoxTileTopRight.Size = new System.Drawing.Size(415, 23);
            this.textBoxTileTopRight.TabIndex = 2;
            // 
            // buttonSelectTileTopLeft
            // 
            this.buttonSelectTileTopLeft.Location = new System.Drawing.Point(427, 12);
            this.buttonSelectTileTopLeft.Name = "buttonSelectTileTopLeft";
            this.buttonSelectTileTopLeft.Size = new System.Drawing.Size(52, 23);
            this.buttonSelectTileTopLeft.TabIndex = 1;
            this.buttonSelectTileTopLeft.Text = "...";
            this.buttonSelectTileTopLeft.UseVisualStyleBackColor = true;
            this.buttonSelectTileTopLeft.Click += new System.EventHandler(this.buttonSelectTileTopLeft_Click);
            // 
            // textBoxTileTopLeft
            // 
            this.textBoxTileTopLeft.Location = new System.Drawing.Point(12, 12);
            this.textBoxTileTopLeft.Name = "textBoxTileTopLeft";
            this.textBoxTileTopLeft.Size = new System.Drawing.Size(409, 23);
            this.textBoxTileTopLeft.TabIndex = 0;
            // 
            // FrontPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 827);
            this.Controls.Add(this.tabImageFormer);
            this.Name = "FrontPage";
            this.Text = "FrontPage";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrontPage_FormClosing);
            this.Load += new System.EventHandler(this.FrontPage_Load);
            this.tabImageFormer.ResumeLayout(false);
            this.tabPageInitialise.ResumeLayout(false);
            this.tabPageInitialise.PerformLayout();
            this.panelSRTMInfo.ResumeLayout(false);
            this.panelSRTMInfo.PerformLayout();
            this.panelImageProperties.ResumeLayout(false);
            this.panelImageProperties.PerformLayout();
            this.tabPageCreateContours.ResumeLayout(false);
            this.tabPageReviewImage.ResumeLayout(false);
            this.panelResolution.ResumeLayout(false);
            this.panelResolution.PerformLayout();
            this.panelResize.ResumeLayout(false);
            this.panelResize.PerformLayout();
            this.panelCropPanel.ResumeLayout(false);
            this.panelCropPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSizer)).EndInit();
            this.tabPageSharpner.ResumeLayout(false);
            this.panelSharpner.ResumeLayout(false);
            this.panelSharpner.PerformLayout();
            this.tabPageOffline.ResumeLayout(false);
            this.tabPageCreateTile.ResumeLayout(false);
            this.panelCreateTile.ResumeLayout(false);
            this.panelCreateTile.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
