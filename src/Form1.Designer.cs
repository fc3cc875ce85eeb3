namespace addleds
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iconProfileCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.transparentCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.blackCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.greenRedCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.blueRedCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.greenBlueRedCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.blueGreenRedCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.switchCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.numLockCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.capsLockCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.scrollLockCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.showCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.numShowCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.capsShowCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.scrollShowCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.networkActivityCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.diskActivityCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.othersCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.networkLEDCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.level1CtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.level2CtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.level3CtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.level4CtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.level5CtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.changeThemeCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.classicFontCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.soundCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.resetAllCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.autostartCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.windows10ISOCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsKeyCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.uRLBlockerCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.myResourcesCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.netGraphCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.programCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.versionCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.calvodexInfoCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.donationCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.exitCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.cbNumLock = new System.Windows.Forms.CheckBox();
            this.cbCapsLock = new System.Windows.Forms.CheckBox();
            this.cbScrollLock = new System.Windows.Forms.CheckBox();
            this.cbDiscActivity = new System.Windows.Forms.CheckBox();
            this.cbNetworkActivity = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnResetAll = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.startEverywhereCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.win10AllSettingsCtxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.languagesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.translateMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iconProfileCtxMenu,
            this.switchCtxMenu,
            this.showCtxMenu,
            this.othersCtxMenu,
            this.toolsCtxMenu,
            this.aboutCtxMenu,
            this.exitCtxMenu});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 208);
            // 
            // iconProfileCtxMenu
            // 
            this.iconProfileCtxMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.transparentCtxMenu,
            this.blackCtxMenu,
            this.greenRedCtxMenu,
            this.blueRedCtxMenu,
            this.greenBlueRedCtxMenu,
            this.blueGreenRedCtxMenu});
            this.iconProfileCtxMenu.Image = global::addleds.Properties.Resources.color;
            this.iconProfileCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.iconProfileCtxMenu.Name = "iconProfileCtxMenu";
            this.iconProfileCtxMenu.Size = new System.Drawing.Size(180, 26);
            this.iconProfileCtxMenu.Text = "Icon Profile";
            this.iconProfileCtxMenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.iconProfileCtxMenu_DropDownItemClicked);
            // 
            // transparentCtxMenu
            // 
            this.transparentCtxMenu.Name = "transparentCtxMenu";
            this.transparentCtxMenu.Size = new System.Drawing.Size(218, 26);
            this.transparentCtxMenu.Text = "Transparent";
            // 
            // blackCtxMenu
            // 
            this.blackCtxMenu.Name = "blackCtxMenu";
            this.blackCtxMenu.Size = new System.Drawing.Size(218, 26);
            this.blackCtxMenu.Text = "Black / White";
            // 
            // greenRedCtxMenu
            // 
            this.greenRedCtxMenu.Name = "greenRedCtxMenu";
            this.greenRedCtxMenu.Size = new System.Drawing.Size(218, 26);
            this.greenRedCtxMenu.Text = "Green / Red";
            // 
            // blueRedCtxMenu
            // 
            this.blueRedCtxMenu.Name = "blueRedCtxMenu";
            this.blueRedCtxMenu.Size = new System.Drawing.Size(218, 26);
            this.blueRedCtxMenu.Text = "Blue / Red";
            // 
            // greenBlueRedCtxMenu
            // 
            this.greenBlueRedCtxMenu.Name = "greenBlueRedCtxMenu";
            this.greenBlueRedCtxMenu.Size = new System.Drawing.Size(218, 26);
            this.greenBlueRedCtxMenu.Text = "Green / Blue / Red";
            // 
            // blueGreenRedCtxMenu
            // 
            this.blueGreenRedCtxMenu.Name = "blueGreenRedCtxMenu";
            this.blueGreenRedCtxMenu.Size = new System.Drawing.Size(218, 26);
            this.blueGreenRedCtxMenu.Text = "Blue / Green / Red";
            // 
            // switchCtxMenu
            // 
            this.switchCtxMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.numLockCtxMenu,
            this.capsLockCtxMenu,
            this.scrollLockCtxMenu});
            this.switchCtxMenu.Image = global::addleds.Properties.Resources.start_stop;
            this.switchCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.switchCtxMenu.Name = "switchCtxMenu";
            this.switchCtxMenu.Size = new System.Drawing.Size(180, 26);
            this.switchCtxMenu.Text = "Switch";
            this.switchCtxMenu.DropDownOpening += new System.EventHandler(this.switchCtxMenu_DropDownOpening);
            this.switchCtxMenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.switchCtxMenu_DropDownItemClicked);
            // 
            // numLockCtxMenu
            // 
            this.numLockCtxMenu.Name = "numLockCtxMenu";
            this.numLockCtxMenu.Size = new System.Drawing.Size(162, 26);
            this.numLockCtxMenu.Text = "Num Lock";
            // 
            // capsLockCtxMenu
            // 
            this.capsLockCtxMenu.Name = "capsLockCtxMenu";
            this.capsLockCtxMenu.Size = new System.Drawing.Size(162, 26);
            this.capsLockCtxMenu.Text = "Caps Lock";
            // 
            // scrollLockCtxMenu
            // 
            this.scrollLockCtxMenu.Name = "scrollLockCtxMenu";
            this.scrollLockCtxMenu.Size = new System.Drawing.Size(162, 26);
            this.scrollLockCtxMenu.Text = "Scroll Lock";
            // 
            // showCtxMenu
            // 
            this.showCtxMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.numShowCtxMenu,
            this.capsShowCtxMenu,
            this.scrollShowCtxMenu,
            this.toolStripSeparator2,
            this.networkActivityCtxMenu,
            this.diskActivityCtxMenu});
            this.showCtxMenu.Image = global::addleds.Properties.Resources.show_hide;
            this.showCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.showCtxMenu.Name = "showCtxMenu";
            this.showCtxMenu.Size = new System.Drawing.Size(180, 26);
            this.showCtxMenu.Text = "Show";
            this.showCtxMenu.DropDownOpened += new System.EventHandler(this.showCtxMenu_DropDownOpened);
            this.showCtxMenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.showCtxMenu_DropDownItemClicked);
            // 
            // numShowCtxMenu
            // 
            this.numShowCtxMenu.Name = "numShowCtxMenu";
            this.numShowCtxMenu.Size = new System.Drawing.Size(209, 26);
            this.numShowCtxMenu.Text = "Num Lock";
            // 
            // capsShowCtxMenu
            // 
            this.capsShowCtxMenu.Name = "capsShowCtxMenu";
            this.capsShowCtxMenu.Size = new System.Drawing.Size(209, 26);
            this.capsShowCtxMenu.Text = "Caps Lock";
            // 
            // scrollShowCtxMenu
            // 
            this.scrollShowCtxMenu.Name = "scrollShowCtxMenu";
            this.scrollShowCtxMenu.Size = new System.Drawing.Size(209, 26);
            this.scrollShowCtxMenu.Text = "Scroll Lock";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(206, 6);
            // 
            // networkActivityCtxMenu
            // 
            this.networkActivityCtxMenu.Name = "networkActivityCtxMenu";
            this.networkActivityCtxMenu.Size = new System.Drawing.Size(209, 26);
            this.networkActivityCtxMenu.Text = "Network Activity";
            // 
            // diskActivityCtxMenu
            // 
            this.diskActivityCtxMenu.Name = "diskActivityCtxMenu";
            this.diskActivityCtxMenu.Size = new System.Drawing.Size(209, 26);
            this.diskActivityCtxMenu.Text = "Disk Activity";
            // 
            // othersCtxMenu
            // 
            this.othersCtxMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.networkLEDCtxMenu,
            this.changeThemeCtxMenu,
            this.classicFontCtxMenu,
            this.soundCtxMenu,
            this.resetAllCtxMenu,
            this.toolStripSeparator1,
            this.autostartCtxMenu});
            this.othersCtxMenu.Image = global::addleds.Properties.Resources.options;
            this.othersCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.othersCtxMenu.Name = "othersCtxMenu";
            this.othersCtxMenu.Size = new System.Drawing.Size(180, 26);
            this.othersCtxMenu.Text = "Others";
            // 
            // networkLEDCtxMenu
            // 
            this.networkLEDCtxMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.level1CtxMenu,
            this.level2CtxMenu,
            this.level3CtxMenu,
            this.level4CtxMenu,
            this.level5CtxMenu});
            this.networkLEDCtxMenu.Image = global::addleds.Properties.Resources.level;
            this.networkLEDCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.networkLEDCtxMenu.Name = "networkLEDCtxMenu";
            this.networkLEDCtxMenu.Size = new System.Drawing.Size(230, 26);
            this.networkLEDCtxMenu.Text = "Network Sensitivity";
            this.networkLEDCtxMenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.networkLEDCtxMenu_DropDownItemClicked);
            // 
            // level1CtxMenu
            // 
            this.level1CtxMenu.Name = "level1CtxMenu";
            this.level1CtxMenu.Size = new System.Drawing.Size(177, 26);
            this.level1CtxMenu.Text = "100 byte/s";
            // 
            // level2CtxMenu
            // 
            this.level2CtxMenu.Name = "level2CtxMenu";
            this.level2CtxMenu.Size = new System.Drawing.Size(177, 26);
            this.level2CtxMenu.Text = "300 byte/s";
            // 
            // level3CtxMenu
            // 
            this.level3CtxMenu.Name = "level3CtxMenu";
            this.level3CtxMenu.Size = new System.Drawing.Size(177, 26);
            this.level3CtxMenu.Text = "1000 byte/s";
            // 
            // level4CtxMenu
            // 
            this.level4CtxMenu.Name = "level4CtxMenu";
            this.level4CtxMenu.Size = new System.Drawing.Size(177, 26);
            this.level4CtxMenu.Text = "3000 byte/s";
            // 
            // level5CtxMenu
            // 
            this.level5CtxMenu.Name = "level5CtxMenu";
            this.level5CtxMenu.Size = new System.Drawing.Size(177, 26);
            this.level5CtxMenu.Text = "10000 byte/s";
            // 
            // changeThemeCtxMenu
            // 
            this.changeThemeCtxMenu.Image = global::addleds.Properties.Resources.darklight;
            this.changeThemeCtxMenu.Name = "changeThemeCtxMenu";
            this.changeThemeCtxMenu.Size = new System.Drawing.Size(230, 26);
            this.changeThemeCtxMenu.Text = "Change Theme";
            this.changeThemeCtxMenu.Click += new System.EventHandler(this.changeThemeCtxMenu_Click);
            // 
            // classicFontCtxMenu
            // 
            this.classicFontCtxMenu.Name = "classicFontCtxMenu";
            this.classicFontCtxMenu.Size = new System.Drawing.Size(230, 26);
            this.classicFontCtxMenu.Text = "Classic Font Style";
            this.classicFontCtxMenu.Click += new System.EventHandler(this.classicFontCtxMenu_Click);
            // 
            // soundCtxMenu
            // 
            this.soundCtxMenu.CheckOnClick = true;
            this.soundCtxMenu.Name = "soundCtxMenu";
            this.soundCtxMenu.Size = new System.Drawing.Size(230, 26);
            this.soundCtxMenu.Text = "Sound";
            this.soundCtxMenu.Click += new System.EventHandler(this.soundCtxMenu_Click);
            // 
            // resetAllCtxMenu
            // 
            this.resetAllCtxMenu.CheckOnClick = true;
            this.resetAllCtxMenu.Image = global::addleds.Properties.Resources.reset;
            this.resetAllCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.resetAllCtxMenu.Name = "resetAllCtxMenu";
            this.resetAllCtxMenu.Size = new System.Drawing.Size(230, 26);
            this.resetAllCtxMenu.Text = "Reset All";
            this.resetAllCtxMenu.Click += new System.EventHandler(this.resetAllCtxMenu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(227, 6);
            // 
            // autostartCtxMenu
            // 
            this.autostartCtxMenu.CheckOnClick = true;
            this.autostartCtxMenu.Name = "autostartCtxMenu";
            this.autostartCtxMenu.Size = new System.Drawing.Size(230, 26);
            this.autostartCtxMenu.Text = "Autostart";
            this.autostartCtxMenu.Click += new System.EventHandler(this.autostartCtxMenu_Click);
            // 
            // toolsCtxMenu
            // 
            this.toolsCtxMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.windows10ISOCtxMenu,
            this.win10AllSettingsCtxMenu,
            this.windowsKeyCtxMenu,
            this.startEverywhereCtxMenu,
            this.uRLBlockerCtxMenu,
            this.myResourcesCtxMenu,
            this.netGraphCtxMenu});
            this.toolsCtxMenu.Image = global::addleds.Properties.Resources.tools;
            this.toolsCtxMenu.Name = "toolsCtxMenu";
            this.toolsCtxMenu.Size = new System.Drawing.Size(180, 26);
            this.toolsCtxMenu.Text = "Tools";
            this.toolsCtxMenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolsCtxMenu_DropDownItemClicked);
            // 
            // windows10ISOCtxMenu
            // 
            this.windows10ISOCtxMenu.Image = global::addleds.Properties.Resources.win10dl;
            this.windows10ISOCtxMenu.Name = "windows10ISOCtxMenu";
            this.windows10ISOCtxMenu.Size = new System.Drawing.Size(323, 26);
            this.windows10ISOCtxMenu.Text = "Windows 10 ISO Download Tool";
            // 
            // windowsKeyCtxMenu
            // 
            this.windowsKeyCtxMenu.Image = global::addleds.Properties.Resources.winkey;
            this.windowsKeyCtxMenu.Name = "windowsKeyCtxMenu";
            this.windowsKeyCtxMenu.Size = new System.Drawing.Size(323, 26);
            this.windowsKeyCtxMenu.Text = "Windows Key Viewer";
            // 
            // uRLBlockerCtxMenu
            // 
            this.uRLBlockerCtxMenu.Image = global::addleds.Properties.Resources.urlblocker;
            this.uRLBlockerCtxMenu.Name = "uRLBlockerCtxMenu";
            this.uRLBlockerCtxMenu.Size = new System.Drawing.Size(323, 26);
            this.uRLBlockerCtxMenu.Text = "URL Blocker";
            // 
            // myResourcesCtxMenu
            // 
            this.myResourcesCtxMenu.Image = global::addleds.Properties.Resources.myresources;
            this.myResourcesCtxMenu.Name = "myResourcesCtxMenu";
            this.myResourcesCtxMenu.Size = new System.Drawing.Size(323, 26);
            this.myResourcesCtxMenu.Text = "myResources";
            // 
            // netGraphCtxMenu
            // 
            this.netGraphCtxMenu.Image = global::addleds.Properties.Resources.netgraph;
            this.netGraphCtxMenu.Name = "netGraphCtxMenu";
            this.netGraphCtxMenu.Size = new System.Drawing.Size(323, 26);
            this.netGraphCtxMenu.Text = "NetGraph";
            // 
            // aboutCtxMenu
            // 
            this.aboutCtxMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.programCtxMenu,
            this.versionCtxMenu,
            this.calvodexInfoCtxMenu,
            this.toolStripSeparator3,
            this.donationCtxMenu});
            this.aboutCtxMenu.Image = global::addleds.Properties.Resources.about;
            this.aboutCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.aboutCtxMenu.Name = "aboutCtxMenu";
            this.aboutCtxMenu.Size = new System.Drawing.Size(180, 26);
            this.aboutCtxMenu.Text = "About";
            this.aboutCtxMenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.aboutCtxMenu_DropDownItemClicked);
            // 
            // programCtxMenu
            // 
            this.programCtxMenu.Image = global::addleds.Properties.Resources.icon16;
            this.programCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.programCtxMenu.Name = "programCtxMenu";
            this.programCtxMenu.Size = new System.Drawing.Size(184, 26);
            this.programCtxMenu.Text = "Program";
            // 
            // versionCtxMenu
            // 
            this.versionCtxMenu.Image = global::addleds.Properties.Resources.version;
            this.versionCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.versionCtxMenu.Name = "versionCtxMenu";
            this.versionCtxMenu.Size = new System.Drawing.Size(184, 26);
            this.versionCtxMenu.Text = "Version";
            // 
            // calvodexInfoCtxMenu
            // 
            this.calvodexInfoCtxMenu.Image = global::addleds.Properties.Resources.home;
            this.calvodexInfoCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.calvodexInfoCtxMenu.Name = "calvodexInfoCtxMenu";
            this.calvodexInfoCtxMenu.Size = new System.Drawing.Size(184, 26);
            this.calvodexInfoCtxMenu.Text = "Calvodex.Info";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(181, 6);
            // 
            // donationCtxMenu
            // 
            this.donationCtxMenu.Image = global::addleds.Properties.Resources.donate;
            this.donationCtxMenu.Name = "donationCtxMenu";
            this.donationCtxMenu.Size = new System.Drawing.Size(184, 26);
            this.donationCtxMenu.Text = "Donation";
            // 
            // exitCtxMenu
            // 
            this.exitCtxMenu.Image = global::addleds.Properties.Resources.exit;
            this.exitCtxMenu.ImageTransparentColor = System.Drawing.Color.White;
            this.exitCtxMenu.Name = "exitCtxMenu";
            this.exitCtxMenu.Size = new System.Drawing.Size(180, 26);
            this.exitCtxMenu.Text = "Exit";
            this.exitCtxMenu.Click += new System.EventHandler(this.exitCtxMenu_Click);
            // 
            // cbNumLock
            // 
            this.cbNumLock.AutoSize = true;
            this.cbNumLock.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbNumLock.Location = new System.Drawing.Point(199, 12);
            this.cbNumLock.Name = "cbNumLock";
            this.cbNumLock.Size = new System.Drawing.Size(82, 19);
            this.cbNumLock.TabIndex = 1;
            this.cbNumLock.Text = "Num Lock";
            this.cbNumLock.UseVisualStyleBackColor = true;
            // 
            // cbCapsLock
            // 
            this.cbCapsLock.AutoSize = true;
            this.cbCapsLock.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCapsLock.Location = new System.Drawing.Point(199, 39);
            this.cbCapsLock.Name = "cbCapsLock";
            this.cbCapsLock.Size = new System.Drawing.Size(80, 19);
            this.cbCapsLock.TabIndex = 2;
            this.cbCapsLock.Text = "Caps Lock";
            this.cbCapsLock.UseVisualStyleBackColor = true;
            // 
            // cbScrollLock
            // 
            this.cbScrollLock.AutoSize = true;
            this.cbScrollLock.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbScrollLock.Location = new System.Drawing.Point(199, 66);
            this.cbScrollLock.Name = "cbScrollLock";
            this.cbScrollLock.Size = new System.Drawing.Size(86, 19);
            this.cbScrollLock.TabIndex = 3;
            this.cbScrollLock.Text = "Scroll Lock";
            this.cbScrollLock.UseVisualStyleBackColor = true;
            // 
            // cbDiscActivity
            // 
            this.cbDiscActivity.AutoSize = true;
            this.cbDiscActivity.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDiscActivity.Location = new System.Drawing.Point(199, 93);
            this.cbDiscActivity.Name = "cbDiscActivity";
            this.cbDiscActivity.Size = new System.Drawing.Size(95, 19);
            this.cbDiscActivity.TabIndex = 4;
            this.cbDiscActivity.Text = "Disc Activity";
            this.cbDiscActivity.UseVisualStyleBackColor = true;
            // 
            // cbNetworkActivity
            // 
            this.cbNetworkActivity.AutoSize = true;
            this.cbNetworkActivity.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbNetworkActivity.Location = new System.Drawing.Point(199, 120);
            this.cbNetworkActivity.Name = "cbNetworkActivity";
            this.cbNetworkActivity.Size = new System.Drawing.Size(122, 19);
            this.cbNetworkActivity.TabIndex = 5;
            this.cbNetworkActivity.Text = "Network Activity";
            this.cbNetworkActivity.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 100);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(33, 155);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAll.Location = new System.Drawing.Point(131, 155);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(75, 23);
            this.btnResetAll.TabIndex = 8;
            this.btnResetAll.Text = "Reset All";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(229, 155);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 9;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.exitCtxMenu_Click);
            // 
            // startEverywhereCtxMenu
            // 
            this.startEverywhereCtxMenu.Image = global::addleds.Properties.Resources.startevery;
            this.startEverywhereCtxMenu.Name = "startEverywhereCtxMenu";
            this.startEverywhereCtxMenu.Size = new System.Drawing.Size(323, 26);
            this.startEverywhereCtxMenu.Text = "Start Everywhere";
            // 
            // win10AllSettingsCtxMenu
            // 
            this.win10AllSettingsCtxMenu.Image = global::addleds.Properties.Resources.win10settings;
            this.win10AllSettingsCtxMenu.Name = "win10AllSettingsCtxMenu";
            this.win10AllSettingsCtxMenu.Size = new System.Drawing.Size(323, 26);
            this.win10AllSettingsCtxMenu.Text = "Win10 All Settings";
            // 
            // languagesMenu
            // 
            this.languagesMenu.Name = "languagesMenu";
            this.languagesMenu.Size = new System.Drawing.Size(180, 26);
            this.languagesMenu.Text = "Languages";
            // 
            // translateMenu
            // 
            this.translateMenu.Name = "translateMenu";
            this.translateMenu.Size = new System.Drawing.Size(180, 26);
            this.translateMenu.Text = "Translate";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 190);
            this.ControlBox = false;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnResetAll);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cbNetworkActivity);
            this.Controls.Add(this.cbDiscActivity);
            this.Controls.Add(this.cbScrollLock);
            this.Controls.Add(this.cbCapsLock);
            this.Controls.Add(this.cbNumLock);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form1";
            this.Opacity = 0D;
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem exitCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem iconProfileCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem transparentCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem blackCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem greenRedCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem blueRedCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem greenBlueRedCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem switchCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem numLockCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem capsLockCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem scrollLockCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem showCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem numShowCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem capsShowCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem scrollShowCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem networkActivityCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem diskActivityCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem aboutCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem programCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem versionCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem calvodexInfoCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem othersCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem soundCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem autostartCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem networkLEDCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem level1CtxMenu;
        private System.Windows.Forms.ToolStripMenuItem level2CtxMenu;
        private System.Windows.Forms.ToolStripMenuItem level3CtxMenu;
        private System.Windows.Forms.ToolStripMenuItem level4CtxMenu;
        private System.Windows.Forms.ToolStripMenuItem level5CtxMenu;
        private System.Windows.Forms.ToolStripMenuItem resetAllCtxMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.CheckBox cbNumLock;
        private System.Windows.Forms.CheckBox cbCapsLock;
        private System.Windows.Forms.CheckBox cbScrollLock;
        private System.Windows.Forms.CheckBox cbDiscActivity;
        private System.Windows.Forms.CheckBox cbNetworkActivity;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnResetAll;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ToolStripMenuItem blueGreenRedCtxMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolsCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem windows10ISOCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem windowsKeyCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem uRLBlockerCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem myResourcesCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem netGraphCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem donationCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem changeThemeCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem classicFontCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem win10AllSettingsCtxMenu;
        private System.Windows.Forms.ToolStripMenuItem startEverywhereCtxMenu;
        internal System.Windows.Forms.ToolStripMenuItem languagesMenu;
        internal System.Windows.Forms.ToolStripMenuItem translateMenu;
    }
}
