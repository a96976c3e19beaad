using MaterialSkin.Controls;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Logging;
using VelneVex.Properties;
using VelneVex.Tooling;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VelneVex.UI.Windows
{
    /// <summary>
    /// Main Window implementation derived from MaterialForm for materialized UI.
    /// </summary>
    public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, Tooling.IAccurateTimerCallback
    {
        #region UI Definitions

        /// <summary>
        /// Initialisation of the UI elements.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new(typeof(MainWindow));
            PanelScrollSourceInner.Controls.Add(PanelGamesAndRomsSpecifyConfig);
            PanelScrollSourceInner.Controls.Add(PanelLaunchBoxPlatform);
            PanelScrollSourceInner.Name = "PanelScrollSourceInner";
            // 
            // PanelSourceFolder
            // 
            PanelSourceFolder.Controls.Add(LabelGamesAndRomAllSystems);
            PanelSourceFolder.Controls.Add(RollingButtonSystemSelect);
            PanelSourceFolder.Controls.Add(RaisedButtonSystemSelectInc);
            PanelSourceFolder.Controls.Add(RaisedButtonSystemSelectDec);
            PanelSourceFolder.Controls.Add(LabelSystemSelect);
            PanelSourceFolder.Controls.Add(LabelSourceFolder);
            PanelSourceFolder.Controls.Add(EditSourceFolder);
            PanelSourceFolder.Controls.Add(ButtonSourceFolder);
            resources.ApplyResources(PanelSourceFolder, "PanelSourceFolder");
            PanelSourceFolder.Name = "PanelSourceFolder";
            // 
            // LabelGamesAndRomAllSystems
            // 
            LabelGamesAndRomAllSystems.BackColor = Color.FromArgb(128, 255, 0, 0);
            LabelGamesAndRomAllSystems.Depth = 0;
            resources.ApplyResources(LabelGamesAndRomAllSystems, "LabelGamesAndRomAllSystems");
            LabelGamesAndRomAllSystems.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelGamesAndRomAllSystems.MouseState = MaterialSkin.MouseState.HOVER;
            LabelGamesAndRomAllSystems.Name = "LabelGamesAndRomAllSystems";
            // 
            // RollingButtonSystemSelect
            // 
            resources.ApplyResources(RollingButtonSystemSelect, "RollingButtonSystemSelect");
            RollingButtonSystemSelect.Depth = 0;
            RollingButtonSystemSelect.Icon = Resources.iconroll;
            RollingButtonSystemSelect.MouseState = MaterialSkin.MouseState.HOVER;
            RollingButtonSystemSelect.Name = "RollingButtonSystemSelect";
            RollingButtonSystemSelect.Primary = true;
            RollingButtonSystemSelect.Selected = 0;
            RollingButtonSystemSelect.Text = "Famiri Konpyuta Disuku Shisutemu";
            RollingButtonSystemSelect.UseVisualStyleBackColor = true;
            RollingButtonSystemSelect.OnSelectionChanged += RollingButtonSystemSelect_OnSelectionChanged;
            // 
            // RaisedButtonSystemSelectInc
            // 
            resources.ApplyResources(RaisedButtonSystemSelectInc, "RaisedButtonSystemSelectInc");
            RaisedButtonSystemSelectInc.Depth = 0;
            RaisedButtonSystemSelectInc.Icon = Resources.iconright;
            RaisedButtonSystemSelectInc.MouseState = MaterialSkin.MouseState.HOVER;
            RaisedButtonSystemSelectInc.Name = "RaisedButtonSystemSelectInc";
            RaisedButtonSystemSelectInc.Primary = true;
            RaisedButtonSystemSelectInc.UseVisualStyleBackColor = true;
            RaisedButtonSystemSelectInc.Click += RaisedButtonSystemSelectInc_Click;
            // 
            // RaisedButtonSystemSelectDec
            // 
            resources.ApplyResources(RaisedButtonSystemSelectDec, "RaisedButtonSystemSelectDec");
            RaisedButtonSystemSelectDec.Depth = 0;
            RaisedButtonSystemSelectDec.Icon = Resources.iconleft;
            RaisedButtonSystemSelectDec.MouseState = MaterialSkin.MouseState.HOVER;
            RaisedButtonSystemSelectDec.Name = "RaisedButtonSystemSelectDec";
            RaisedButtonSystemSelectDec.Primary = true;
            RaisedButtonSystemSelectDec.UseVisualStyleBackColor = true;
            RaisedButtonSystemSelectDec.Click += RaisedButtonSystemSelectDec_Click;
            // 
            // LabelSystemSelect
            // 
            LabelSystemSelect.Depth = 0;
            resources.ApplyResources(LabelSystemSelect, "LabelSystemSelect");
            LabelSystemSelect.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelSystemSelect.MouseState = MaterialSkin.MouseState.HOVER;
            LabelSystemSelect.Name = "LabelSystemSelect";
            // 
            // LabelSourceFolder
            // 
            resources.ApplyResources(LabelSourceFolder, "LabelSourceFolder");
            LabelSourceFolder.Depth = 0;
            LabelSourceFolder.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelSourceFolder.MouseState = MaterialSkin.MouseState.HOVER;
            LabelSourceFolder.Name = "LabelSourceFolder";
            // 
            // EditSourceFolder
            // 
            EditSourceFolder.Depth = 0;
            resources.ApplyResources(EditSourceFolder, "EditSourceFolder");
            EditSourceFolder.MaxLength = 32767;
            EditSourceFolder.MouseState = MaterialSkin.MouseState.HOVER;
            EditSourceFolder.Name = "EditSourceFolder";
            EditSourceFolder.PasswordChar = '\0';
            EditSourceFolder.SelectedText = "";
            EditSourceFolder.SelectionLength = 0;
            EditSourceFolder.SelectionStart = 0;
            EditSourceFolder.TabStop = false;
            EditSourceFolder.TextAlign = HorizontalAlignment.Left;
            EditSourceFolder.UseSystemPasswordChar = false;
            EditSourceFolder.TextChanged += EditSourceFolder_TextChanged;
            // 
            // ButtonSourceFolder
            // 
            resources.ApplyResources(ButtonSourceFolder, "ButtonSourceFolder");
            ButtonSourceFolder.Depth = 0;
            ButtonSourceFolder.Icon = Resources.iconfolder;
            ButtonSourceFolder.MouseState = MaterialSkin.MouseState.HOVER;
            ButtonSourceFolder.Name = "ButtonSourceFolder";
            ButtonSourceFolder.Primary = true;
            ButtonSourceFolder.UseVisualStyleBackColor = true;
            ButtonSourceFolder.Click += ButtonSourceFolder_Click;
            // 
            // PanelFrontEnd
            // 
            PanelFrontEnd.Controls.Add(CheckBoxKillFrontEnd);
            PanelFrontEnd.Controls.Add(LabelFrontEndMask);
            PanelFrontEnd.Controls.Add(DividerFrontEnd);
            PanelFrontEnd.Controls.Add(EditFrontEndHost);
            PanelFrontEnd.Controls.Add(LabelFrontEndHost);
            PanelFrontEnd.Controls.Add(EditFrontEndPath);
            PanelFrontEnd.Controls.Add(LabelFrontEndPath);
            PanelFrontEnd.Controls.Add(RollingButtonFrontEnd);
            PanelFrontEnd.Controls.Add(ButtonFrontEndInc);
            PanelFrontEnd.Controls.Add(ButtonFrontEndDec);
            PanelFrontEnd.Controls.Add(LabelFrontEnd);
            PanelFrontEnd.Controls.Add(PictureBoxFrontEnd);
            PanelFrontEnd.Controls.Add(ButtonFrontEndPath);
            resources.ApplyResources(PanelFrontEnd, "PanelFrontEnd");
            PanelFrontEnd.Name = "PanelFrontEnd";
            // 
            // CheckBoxKillFrontEnd
            // 
            resources.ApplyResources(CheckBoxKillFrontEnd, "CheckBoxKillFrontEnd");
            CheckBoxKillFrontEnd.Depth = 0;
            CheckBoxKillFrontEnd.MouseLocation = new Point(-1, -1);
            CheckBoxKillFrontEnd.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxKillFrontEnd.Name = "CheckBoxKillFrontEnd";
            CheckBoxKillFrontEnd.Ripple = true;
            CheckBoxKillFrontEnd.UseVisualStyleBackColor = true;
            CheckBoxKillFrontEnd.CheckedChanged += CheckBoxKillFrontEnd_CheckedChanged;
            // 
            // LabelFrontEndMask
            // 
            LabelFrontEndMask.BackColor = Color.Transparent;
            LabelFrontEndMask.BorderStyle = BorderStyle.FixedSingle;
            LabelFrontEndMask.Depth = 0;
            resources.ApplyResources(LabelFrontEndMask, "LabelFrontEndMask");
            LabelFrontEndMask.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelFrontEndMask.MouseState = MaterialSkin.MouseState.HOVER;
            LabelFrontEndMask.Name = "LabelFrontEndMask";
            // 
            // DividerFrontEnd
            // 
            DividerFrontEnd.BackColor = Color.FromArgb(31, 0, 0, 0);
            DividerFrontEnd.Depth = 0;
            resources.ApplyResources(DividerFrontEnd, "DividerFrontEnd");
            DividerFrontEnd.MouseState = MaterialSkin.MouseState.HOVER;
            DividerFrontEnd.Name = "DividerFrontEnd";
            // 
            // EditFrontEndHost
            // 
            EditFrontEndHost.Depth = 0;
            resources.ApplyResources(EditFrontEndHost, "EditFrontEndHost");
            EditFrontEndHost.MaxLength = 32767;
            EditFrontEndHost.MouseState = MaterialSkin.MouseState.HOVER;
            EditFrontEndHost.Name = "EditFrontEndHost";
            EditFrontEndHost.PasswordChar = '\0';
            EditFrontEndHost.SelectedText = "";
            EditFrontEndHost.SelectionLength = 0;
            EditFrontEndHost.SelectionStart = 0;
            EditFrontEndHost.TabStop = false;
            EditFrontEndHost.TextAlign = HorizontalAlignment.Left;
            EditFrontEndHost.UseSystemPasswordChar = false;
            EditFrontEndHost.TextChanged += EditFrontEndHost_TextChanged;
            // 
            // LabelFrontEndHost
            // 
            LabelFrontEndHost.Depth = 0;
            resources.ApplyResources(LabelFrontEndHost, "LabelFrontEndHost");
            LabelFrontEndHost.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelFrontEndHost.MouseState = MaterialSkin.MouseState.HOVER;
            LabelFrontEndHost.Name = "LabelFrontEndHost";
            // 
            // EditFrontEndPath
            // 
            EditFrontEndPath.Depth = 0;
            resources.ApplyResources(EditFrontEndPath, "EditFrontEndPath");
            EditFrontEndPath.MaxLength = 32767;
            EditFrontEndPath.MouseState = MaterialSkin.MouseState.HOVER;
            EditFrontEndPath.Name = "EditFrontEndPath";
            EditFrontEndPath.PasswordChar = '\0';
            EditFrontEndPath.SelectedText = "";
            EditFrontEndPath.SelectionLength = 0;
            EditFrontEndPath.SelectionStart = 0;
            EditFrontEndPath.TabStop = false;
            EditFrontEndPath.TextAlign = HorizontalAlignment.Left;
            EditFrontEndPath.UseSystemPasswordChar = false;
            EditFrontEndPath.TextChanged += EditFrontEndPath_TextChanged;
            // 
            // LabelFrontEndPath
            // 
            LabelFrontEndPath.Depth = 0;
            resources.ApplyResources(LabelFrontEndPath, "LabelFrontEndPath");
            LabelFrontEndPath.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelFrontEndPath.MouseState = MaterialSkin.MouseState.HOVER;
            LabelFrontEndPath.Name = "LabelFrontEndPath";
            // 
            // RollingButtonFrontEnd
            // 
            resources.ApplyResources(RollingButtonFrontEnd, "RollingButtonFrontEnd");
            RollingButtonFrontEnd.Depth = 0;
            RollingButtonFrontEnd.Icon = Resources.iconroll;
            RollingButtonFrontEnd.MouseState = MaterialSkin.MouseState.HOVER;
            RollingButtonFrontEnd.Name = "RollingButtonFrontEnd";
            RollingButtonFrontEnd.Primary = true;
            RollingButtonFrontEnd.Selected = 0;
            RollingButtonFrontEnd.Text = "Recalbox";
            RollingButtonFrontEnd.UseVisualStyleBackColor = true;
            RollingButtonFrontEnd.OnSelectionChanged += RollingButtonFrontEnd_OnSelectionChanged;
            // 
            // ButtonFrontEndInc
            // 
            resources.ApplyResources(ButtonFrontEndInc, "ButtonFrontEndInc");
            ButtonFrontEndInc.Depth = 0;
            ButtonFrontEndInc.Icon = Resources.iconright;
            ButtonFrontEndInc.MouseState = MaterialSkin.MouseState.HOVER;
            ButtonFrontEndInc.Name = "ButtonFrontEndInc";
            ButtonFrontEndInc.Primary = true;
            ButtonFrontEndInc.UseVisualStyleBackColor = true;
            ButtonFrontEndInc.Click += ButtonFrontEndInc_Click;
            // 
            // ButtonFrontEndDec
            // 
            resources.ApplyResources(ButtonFrontEndDec, "ButtonFrontEndDec");
            ButtonFrontEndDec.Depth = 0;
            ButtonFrontEndDec.Icon = Resources.iconleft;
            ButtonFrontEndDec.MouseState = MaterialSkin.MouseState.HOVER;
            ButtonFrontEndDec.Name = "ButtonFrontEndDec";
            ButtonFrontEndDec.Primary = true;
            ButtonFrontEndDec.UseVisualStyleBackColor = true;
            ButtonFrontEndDec.Click += ButtonFrontEndDec_Click;
            // 
            // LabelFrontEnd
            // 
            LabelFrontEnd.Depth = 0;
            resources.ApplyResources(LabelFrontEnd, "LabelFrontEnd");
            LabelFrontEnd.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelFrontEnd.MouseState = MaterialSkin.MouseState.HOVER;
            LabelFrontEnd.Name = "LabelFrontEnd";
            // 
            // PictureBoxFrontEnd
            // 
            PictureBoxFrontEnd.BorderStyle = BorderStyle.FixedSingle;
            PictureBoxFrontEnd.Image = Resources.logoretropie;
            resources.ApplyResources(PictureBoxFrontEnd, "PictureBoxFrontEnd");
            PictureBoxFrontEnd.Name = "PictureBoxFrontEnd";
            PictureBoxFrontEnd.TabStop = false;
            // 
            // ButtonFrontEndPath
            // 
            resources.ApplyResources(ButtonFrontEndPath, "ButtonFrontEndPath");
            ButtonFrontEndPath.Depth = 0;
            ButtonFrontEndPath.Icon = Resources.iconfolder;
            ButtonFrontEndPath.MouseState = MaterialSkin.MouseState.HOVER;
            ButtonFrontEndPath.Name = "ButtonFrontEndPath";
            ButtonFrontEndPath.Primary = true;
            ButtonFrontEndPath.UseVisualStyleBackColor = true;
            ButtonFrontEndPath.Click += ButtonFrontEndPath_Click;
            // 
            // PanelGameFileExtensions
            // 
            PanelGameFileExtensions.Controls.Add(EditGamesAndRomsExtensions);
            PanelGameFileExtensions.Controls.Add(LabelSourceExtensions);
            resources.ApplyResources(PanelGameFileExtensions, "PanelGameFileExtensions");
            PanelGameFileExtensions.Name = "PanelGameFileExtensions";
            // 
            // EditGamesAndRomsExtensions
            // 
            EditGamesAndRomsExtensions.Depth = 0;
            resources.ApplyResources(EditGamesAndRomsExtensions, "EditGamesAndRomsExtensions");
            EditGamesAndRomsExtensions.MaxLength = 32767;
            EditGamesAndRomsExtensions.MouseState = MaterialSkin.MouseState.HOVER;
            EditGamesAndRomsExtensions.Name = "EditGamesAndRomsExtensions";
            EditGamesAndRomsExtensions.PasswordChar = '\0';
            EditGamesAndRomsExtensions.SelectedText = "";
            EditGamesAndRomsExtensions.SelectionLength = 0;
            EditGamesAndRomsExtensions.SelectionStart = 0;
            EditGamesAndRomsExtensions.TabStop = false;
            EditGamesAndRomsExtensions.TextAlign = HorizontalAlignment.Left;
            EditGamesAndRomsExtensions.UseSystemPasswordChar = false;
            EditGamesAndRomsExtensions.TextChanged += EditGamesAndRomsExtensions_TextChanged;
            // 
            // LabelSourceExtensions
            // 
            resources.ApplyResources(LabelSourceExtensions, "LabelSourceExtensions");
            LabelSourceExtensions.Depth = 0;
            LabelSourceExtensions.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelSourceExtensions.MouseState = MaterialSkin.MouseState.HOVER;
            LabelSourceExtensions.Name = "LabelSourceExtensions";
            // 
            // PanelGamesAndRomsSpecifyConfig
            // 
            PanelGamesAndRomsSpecifyConfig.Controls.Add(CheckBoxGameRomsSpecificConfig);
            PanelGamesAndRomsSpecifyConfig.Controls.Add(LabelGameRomsSpecificConfigWarning);
            resources.ApplyResources(PanelGamesAndRomsSpecifyConfig, "PanelGamesAndRomsSpecifyConfig");
            PanelGamesAndRomsSpecifyConfig.Name = "PanelGamesAndRomsSpecifyConfig";
            // 
            // CheckBoxGameRomsSpecificConfig
            // 
            resources.ApplyResources(CheckBoxGameRomsSpecificConfig, "CheckBoxGameRomsSpecificConfig");
            CheckBoxGameRomsSpecificConfig.BackColor = Color.Transparent;
            CheckBoxGameRomsSpecificConfig.Depth = 0;
            CheckBoxGameRomsSpecificConfig.MouseLocation = new Point(-1, -1);
            CheckBoxGameRomsSpecificConfig.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxGameRomsSpecificConfig.Name = "CheckBoxGameRomsSpecificConfig";
            CheckBoxGameRomsSpecificConfig.Ripple = true;
            CheckBoxGameRomsSpecificConfig.UseVisualStyleBackColor = false;
            CheckBoxGameRomsSpecificConfig.CheckedChanged += CheckBoxGameRomsSpecificConfig_CheckedChanged;
            // 
            // LabelGameRomsSpecificConfigWarning
            // 
            LabelGameRomsSpecificConfigWarning.BackColor = Color.FromArgb(128, 255, 0, 0);
            LabelGameRomsSpecificConfigWarning.Depth = 0;
            resources.ApplyResources(LabelGameRomsSpecificConfigWarning, "LabelGameRomsSpecificConfigWarning");
            LabelGameRomsSpecificConfigWarning.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelGameRomsSpecificConfigWarning.MouseState = MaterialSkin.MouseState.HOVER;
            LabelGameRomsSpecificConfigWarning.Name = "LabelGameRomsSpecificConfigWarning";
            // 
            // PanelLaunchBoxPlatform
            // 
            PanelLaunchBoxPlatform.Controls.Add(EditLaunchBoxPlatform);
            PanelLaunchBoxPlatform.Controls.Add(LabelLaunchBoxPlaform);
            resources.ApplyResources(PanelLaunchBoxPlatform, "PanelLaunchBoxPlatform");
            PanelLaunchBoxPlatform.Name = "PanelLaunchBoxPlatform";
            // 
            // EditLaunchBoxPlatform
            // 
            EditLaunchBoxPlatform.Depth = 0;
            resources.ApplyResources(EditLaunchBoxPlatform, "EditLaunchBoxPlatform");
            EditLaunchBoxPlatform.MaxLength = 32767;
            EditLaunchBoxPlatform.MouseState = MaterialSkin.MouseState.HOVER;
            EditLaunchBoxPlatform.Name = "EditLaunchBoxPlatform";
            EditLaunchBoxPlatform.PasswordChar = '\0';
            EditLaunchBoxPlatform.SelectedText = "";
            EditLaunchBoxPlatform.SelectionLength = 0;
            EditLaunchBoxPlatform.SelectionStart = 0;
            EditLaunchBoxPlatform.TabStop = false;
            EditLaunchBoxPlatform.TextAlign = HorizontalAlignment.Left;
            EditLaunchBoxPlatform.UseSystemPasswordChar = false;
            // 
            // LabelLaunchBoxPlaform
            // 
            resources.ApplyResources(LabelLaunchBoxPlaform, "LabelLaunchBoxPlaform");
            LabelLaunchBoxPlaform.Depth = 0;
            LabelLaunchBoxPlaform.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelLaunchBoxPlaform.MouseState = MaterialSkin.MouseState.HOVER;
            LabelLaunchBoxPlaform.Name = "LabelLaunchBoxPlaform";
            // 
            // PanelScrollSourceOuter
            // 
            PanelScrollSourceOuter.Controls.Add(PanelScrollSourceInner);
            resources.ApplyResources(PanelScrollSourceOuter, "PanelScrollSourceOuter");
            PanelScrollSourceOuter.Name = "PanelScrollSourceOuter";
            // 
            // TabAccount
            // 
            TabAccount.Controls.Add(ButtonTestAccount);
            TabAccount.Controls.Add(LabelThreadAvailable);
            TabAccount.Controls.Add(PanelScreenScraperDescription);
            TabAccount.Controls.Add(ButtonDiscord);
            TabAccount.Controls.Add(ButtonWeb);
            TabAccount.Controls.Add(LabelJoinUs);
            TabAccount.Controls.Add(PictureBoxPasswordIcon);
            TabAccount.Controls.Add(PictureBoxScreenScraperShot);
            TabAccount.Controls.Add(PictureBoxLoginIcon);
            TabAccount.Controls.Add(EditLogin);
            TabAccount.Controls.Add(EditPassword);
            resources.ApplyResources(TabAccount, "TabAccount");
            TabAccount.Name = "TabAccount";
            TabAccount.UseVisualStyleBackColor = true;
            // 
            // ButtonTestAccount
            // 
            resources.ApplyResources(ButtonTestAccount, "ButtonTestAccount");
            ButtonTestAccount.Depth = 0;
            ButtonTestAccount.Icon = null;
            ButtonTestAccount.MouseState = MaterialSkin.MouseState.HOVER;
            ButtonTestAccount.Name = "ButtonTestAccount";
            ButtonTestAccount.Primary = false;
            ButtonTestAccount.UseVisualStyleBackColor = true;
            ButtonTestAccount.Click += ButtonTestAccount_Click;
            // 
            // LabelThreadAvailable
            // 
            resources.ApplyResources(LabelThreadAvailable, "LabelThreadAvailable");
            LabelThreadAvailable.Depth = 0;
            LabelThreadAvailable.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelThreadAvailable.MouseState = MaterialSkin.MouseState.HOVER;
            LabelThreadAvailable.Name = "LabelThreadAvailable";
            // 
            // PanelScreenScraperDescription
            // 
            resources.ApplyResources(PanelScreenScraperDescription, "PanelScreenScraperDescription");
            PanelScreenScraperDescription.Controls.Add(LabelSSAdvertisement);
            PanelScreenScraperDescription.Name = "PanelScreenScraperDescription";
            // 
            // LabelSSAdvertisement
            // 
            LabelSSAdvertisement.BackColor = Color.Transparent;
            LabelSSAdvertisement.Depth = 0;
            resources.ApplyResources(LabelSSAdvertisement, "LabelSSAdvertisement");
            LabelSSAdvertisement.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelSSAdvertisement.MouseState = MaterialSkin.MouseState.HOVER;
            LabelSSAdvertisement.Name = "LabelSSAdvertisement";
            // 
            // ButtonDiscord
            // 
            resources.ApplyResources(ButtonDiscord, "ButtonDiscord");
            ButtonDiscord.BackColor = Color.Transparent;
            ButtonDiscord.Depth = 0;
            ButtonDiscord.Icon = null;
            ButtonDiscord.MouseState = MaterialSkin.MouseState.HOVER;
            ButtonDiscord.Name = "ButtonDiscord";
            ButtonDiscord.Primary = false;
            ButtonDiscord.UseVisualStyleBackColor = false;
            ButtonDiscord.Click += ButtonIRC_Click;
            // 
            // ButtonWeb
            // 
            resources.ApplyResources(ButtonWeb, "ButtonWeb");
            ButtonWeb.BackColor = Color.Transparent;
            ButtonWeb.Depth = 0;
            ButtonWeb.Icon = null;
            ButtonWeb.MouseState = MaterialSkin.MouseState.HOVER;
            ButtonWeb.Name = "ButtonWeb";
            ButtonWeb.Primary = false;
            ButtonWeb.UseVisualStyleBackColor = false;
            ButtonWeb.Click += PictureBoxScreenscraper_Click;
            // 
            // LabelJoinUs
            // 
            resources.ApplyResources(LabelJoinUs, "LabelJoinUs");
            LabelJoinUs.Depth = 0;
            LabelJoinUs.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelJoinUs.MouseState = MaterialSkin.MouseState.HOVER;
            LabelJoinUs.Name = "LabelJoinUs";
            // 
            // PictureBoxPasswordIcon
            // 
            PictureBoxPasswordIcon.BackColor = Color.Transparent;
            PictureBoxPasswordIcon.BackgroundImage = Resources.iconpassword;
            resources.ApplyResources(PictureBoxPasswordIcon, "PictureBoxPasswordIcon");
            PictureBoxPasswordIcon.Depth = 0;
            PictureBoxPasswordIcon.FadeTo = AnchorStyles.None;
            PictureBoxPasswordIcon.FadeWidth = 0;
            PictureBoxPasswordIcon.MouseState = MaterialSkin.MouseState.HOVER;
            PictureBoxPasswordIcon.Name = "PictureBoxPasswordIcon";
            PictureBoxPasswordIcon.TabStop = false;
            // 
            // PictureBoxScreenScraperShot
            // 
            resources.ApplyResources(PictureBoxScreenScraperShot, "PictureBoxScreenScraperShot");
            PictureBoxScreenScraperShot.BackColor = Color.Transparent;
            PictureBoxScreenScraperShot.Colorized = true;
            PictureBoxScreenScraperShot.Cursor = Cursors.Hand;
            PictureBoxScreenScraperShot.Depth = 0;
            PictureBoxScreenScraperShot.FadeTo = AnchorStyles.Bottom;
            PictureBoxScreenScraperShot.FadeWidth = 128;
            PictureBoxScreenScraperShot.Image = Resources.screenscraperscreenshot;
            PictureBoxScreenScraperShot.MouseState = MaterialSkin.MouseState.HOVER;
            PictureBoxScreenScraperShot.Name = "PictureBoxScreenScraperShot";
            PictureBoxScreenScraperShot.TabStop = false;
            PictureBoxScreenScraperShot.Click += PictureBoxScreenscraper_Click;
            // 
            // PictureBoxLoginIcon
            // 
            PictureBoxLoginIcon.BackColor = Color.Transparent;
            PictureBoxLoginIcon.BackgroundImage = Resources.iconlogin;
            resources.ApplyResources(PictureBoxLoginIcon, "PictureBoxLoginIcon");
            PictureBoxLoginIcon.Depth = 0;
            PictureBoxLoginIcon.FadeTo = AnchorStyles.None;
            PictureBoxLoginIcon.FadeWidth = 0;
            PictureBoxLoginIcon.MouseState = MaterialSkin.MouseState.HOVER;
            PictureBoxLoginIcon.Name = "PictureBoxLoginIcon";
            PictureBoxLoginIcon.TabStop = false;
            // 
            // EditLogin
            // 
            EditLogin.Depth = 0;
            resources.ApplyResources(EditLogin, "EditLogin");
            EditLogin.MaxLength = 32767;
            EditLogin.MouseState = MaterialSkin.MouseState.HOVER;
            EditLogin.Name = "EditLogin";
            EditLogin.PasswordChar = '\0';
            EditLogin.SelectedText = "";
            EditLogin.SelectionLength = 0;
            EditLogin.SelectionStart = 0;
            EditLogin.TabStop = false;
            EditLogin.TextAlign = HorizontalAlignment.Left;
            EditLogin.UseSystemPasswordChar = false;
            EditLogin.TextChanged += EditLogin_TextChanged;
            // 
            // EditPassword
            // 
            EditPassword.Depth = 0;
            resources.ApplyResources(EditPassword, "EditPassword");
            EditPassword.MaxLength = 32767;
            EditPassword.MouseState = MaterialSkin.MouseState.HOVER;
            EditPassword.Name = "EditPassword";
            EditPassword.PasswordChar = '\0';
            EditPassword.SelectedText = "";
            EditPassword.SelectionLength = 0;
            EditPassword.SelectionStart = 0;
            EditPassword.TabStop = false;
            EditPassword.TextAlign = HorizontalAlignment.Left;
            EditPassword.UseSystemPasswordChar = true;
            EditPassword.TextChanged += EditPassword_TextChanged;
            // 
            // TabGameList
            // 
            TabGameList.Controls.Add(PanelScrollGamelistOuter);
            TabGameList.Controls.Add(materialVerticalScrollbar2);
            resources.ApplyResources(TabGameList, "TabGameList");
            TabGameList.Name = "TabGameList";
            TabGameList.UseVisualStyleBackColor = true;
            // 
            // PanelScrollGamelistOuter
            // 
            PanelScrollGamelistOuter.Controls.Add(PanelScrollGamelistInner);
            resources.ApplyResources(PanelScrollGamelistOuter, "PanelScrollGamelistOuter");
            PanelScrollGamelistOuter.Name = "PanelScrollGamelistOuter";
            // 
            // PanelScrollGamelistInner
            // 
            resources.ApplyResources(PanelScrollGamelistInner, "PanelScrollGamelistInner");
            PanelScrollGamelistInner.Controls.Add(PanelAutoExclude2);
            PanelScrollGamelistInner.Controls.Add(PanelAutoExclude);
            PanelScrollGamelistInner.Controls.Add(PanelAutoHide2);
            PanelScrollGamelistInner.Controls.Add(PanelAutoHide);
            PanelScrollGamelistInner.Controls.Add(PanelAutoFavorite);
            PanelScrollGamelistInner.Controls.Add(PanelDestinationFolder);
            PanelScrollGamelistInner.Controls.Add(PanelGameListType);
            PanelScrollGamelistInner.Controls.Add(PanelGameListSpecifyConfig);
            PanelScrollGamelistInner.Name = "PanelScrollGamelistInner";
            // 
            // PanelAutoExclude2
            // 
            PanelAutoExclude2.Controls.Add(EditAutoExcludeRegions);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludeSupport);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludeAlternate);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludeBest);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludeClone);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludeBeta);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludeDemo);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludePrototype);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludeTranslation);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludeHack);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludeUnlicensed);
            PanelAutoExclude2.Controls.Add(CheckBoxAutoExcludeRegions);
            resources.ApplyResources(PanelAutoExclude2, "PanelAutoExclude2");
            PanelAutoExclude2.Name = "PanelAutoExclude2";
            // 
            // EditAutoExcludeRegions
            // 
            EditAutoExcludeRegions.Depth = 0;
            resources.ApplyResources(EditAutoExcludeRegions, "EditAutoExcludeRegions");
            EditAutoExcludeRegions.MaxLength = 32767;
            EditAutoExcludeRegions.MouseState = MaterialSkin.MouseState.HOVER;
            EditAutoExcludeRegions.Name = "EditAutoExcludeRegions";
            EditAutoExcludeRegions.PasswordChar = '\0';
            EditAutoExcludeRegions.SelectedText = "";
            EditAutoExcludeRegions.SelectionLength = 0;
            EditAutoExcludeRegions.SelectionStart = 0;
            EditAutoExcludeRegions.TabStop = false;
            EditAutoExcludeRegions.TextAlign = HorizontalAlignment.Left;
            EditAutoExcludeRegions.UseSystemPasswordChar = false;
            EditAutoExcludeRegions.TextChanged += EditAutoExcludeRegions_TextChanged;
            // 
            // CheckBoxAutoExcludeSupport
            // 
            resources.ApplyResources(CheckBoxAutoExcludeSupport, "CheckBoxAutoExcludeSupport");
            CheckBoxAutoExcludeSupport.Depth = 0;
            CheckBoxAutoExcludeSupport.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludeSupport.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludeSupport.Name = "CheckBoxAutoExcludeSupport";
            CheckBoxAutoExcludeSupport.Ripple = true;
            CheckBoxAutoExcludeSupport.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludeSupport.CheckedChanged += CheckBoxAutoExcludeSupport_CheckedChanged;
            // 
            // CheckBoxAutoExcludeAlternate
            // 
            resources.ApplyResources(CheckBoxAutoExcludeAlternate, "CheckBoxAutoExcludeAlternate");
            CheckBoxAutoExcludeAlternate.Depth = 0;
            CheckBoxAutoExcludeAlternate.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludeAlternate.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludeAlternate.Name = "CheckBoxAutoExcludeAlternate";
            CheckBoxAutoExcludeAlternate.Ripple = true;
            CheckBoxAutoExcludeAlternate.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludeAlternate.CheckedChanged += CheckBoxAutoExcludeAlternate_CheckedChanged;
            // 
            // CheckBoxAutoExcludeBest
            // 
            resources.ApplyResources(CheckBoxAutoExcludeBest, "CheckBoxAutoExcludeBest");
            CheckBoxAutoExcludeBest.Depth = 0;
            CheckBoxAutoExcludeBest.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludeBest.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludeBest.Name = "CheckBoxAutoExcludeBest";
            CheckBoxAutoExcludeBest.Ripple = true;
            CheckBoxAutoExcludeBest.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludeBest.CheckedChanged += CheckBoxAutoExcludeBest_CheckedChanged;
            // 
            // CheckBoxAutoExcludeClone
            // 
            resources.ApplyResources(CheckBoxAutoExcludeClone, "CheckBoxAutoExcludeClone");
            CheckBoxAutoExcludeClone.Depth = 0;
            CheckBoxAutoExcludeClone.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludeClone.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludeClone.Name = "CheckBoxAutoExcludeClone";
            CheckBoxAutoExcludeClone.Ripple = true;
            CheckBoxAutoExcludeClone.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludeClone.CheckedChanged += CheckBoxAutoExcludeClone_CheckedChanged;
            // 
            // CheckBoxAutoExcludeBeta
            // 
            resources.ApplyResources(CheckBoxAutoExcludeBeta, "CheckBoxAutoExcludeBeta");
            CheckBoxAutoExcludeBeta.Depth = 0;
            CheckBoxAutoExcludeBeta.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludeBeta.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludeBeta.Name = "CheckBoxAutoExcludeBeta";
            CheckBoxAutoExcludeBeta.Ripple = true;
            CheckBoxAutoExcludeBeta.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludeBeta.CheckedChanged += CheckBoxAutoExcludeBeta_CheckedChanged;
            // 
            // CheckBoxAutoExcludeDemo
            // 
            resources.ApplyResources(CheckBoxAutoExcludeDemo, "CheckBoxAutoExcludeDemo");
            CheckBoxAutoExcludeDemo.Depth = 0;
            CheckBoxAutoExcludeDemo.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludeDemo.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludeDemo.Name = "CheckBoxAutoExcludeDemo";
            CheckBoxAutoExcludeDemo.Ripple = true;
            CheckBoxAutoExcludeDemo.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludeDemo.CheckedChanged += CheckBoxAutoExcludeDemo_CheckedChanged;
            // 
            // CheckBoxAutoExcludePrototype
            // 
            resources.ApplyResources(CheckBoxAutoExcludePrototype, "CheckBoxAutoExcludePrototype");
            CheckBoxAutoExcludePrototype.Depth = 0;
            CheckBoxAutoExcludePrototype.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludePrototype.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludePrototype.Name = "CheckBoxAutoExcludePrototype";
            CheckBoxAutoExcludePrototype.Ripple = true;
            CheckBoxAutoExcludePrototype.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludePrototype.CheckedChanged += CheckBoxAutoExcludePrototype_CheckedChanged;
            // 
            // CheckBoxAutoExcludeTranslation
            // 
            resources.ApplyResources(CheckBoxAutoExcludeTranslation, "CheckBoxAutoExcludeTranslation");
            CheckBoxAutoExcludeTranslation.Depth = 0;
            CheckBoxAutoExcludeTranslation.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludeTranslation.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludeTranslation.Name = "CheckBoxAutoExcludeTranslation";
            CheckBoxAutoExcludeTranslation.Ripple = true;
            CheckBoxAutoExcludeTranslation.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludeTranslation.CheckedChanged += CheckBoxAutoExcludeTranslation_CheckedChanged;
            // 
            // CheckBoxAutoExcludeHack
            // 
            resources.ApplyResources(CheckBoxAutoExcludeHack, "CheckBoxAutoExcludeHack");
            CheckBoxAutoExcludeHack.Depth = 0;
            CheckBoxAutoExcludeHack.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludeHack.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludeHack.Name = "CheckBoxAutoExcludeHack";
            CheckBoxAutoExcludeHack.Ripple = true;
            CheckBoxAutoExcludeHack.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludeHack.CheckedChanged += CheckBoxAutoExcludeHack_CheckedChanged;
            // 
            // CheckBoxAutoExcludeUnlicensed
            // 
            resources.ApplyResources(CheckBoxAutoExcludeUnlicensed, "CheckBoxAutoExcludeUnlicensed");
            CheckBoxAutoExcludeUnlicensed.Depth = 0;
            CheckBoxAutoExcludeUnlicensed.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludeUnlicensed.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludeUnlicensed.Name = "CheckBoxAutoExcludeUnlicensed";
            CheckBoxAutoExcludeUnlicensed.Ripple = true;
            CheckBoxAutoExcludeUnlicensed.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludeUnlicensed.CheckedChanged += CheckBoxAutoExcludeUnlicensed_CheckedChanged;
            // 
            // CheckBoxAutoExcludeRegions
            // 
            resources.ApplyResources(CheckBoxAutoExcludeRegions, "CheckBoxAutoExcludeRegions");
            CheckBoxAutoExcludeRegions.Depth = 0;
            CheckBoxAutoExcludeRegions.MouseLocation = new Point(-1, -1);
            CheckBoxAutoExcludeRegions.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoExcludeRegions.Name = "CheckBoxAutoExcludeRegions";
            CheckBoxAutoExcludeRegions.Ripple = true;
            CheckBoxAutoExcludeRegions.UseVisualStyleBackColor = true;
            CheckBoxAutoExcludeRegions.CheckedChanged += CheckBoxAutoExcludeRegions_CheckedChanged;
            // 
            // PanelAutoExclude
            // 
            PanelAutoExclude.Controls.Add(EditExcludeContainingWords);
            PanelAutoExclude.Controls.Add(CheckBoxExcludeContainingWords);
            PanelAutoExclude.Controls.Add(CheckBoxExcludeNonScraped);
            PanelAutoExclude.Controls.Add(LabelAutoExclude);
            resources.ApplyResources(PanelAutoExclude, "PanelAutoExclude");
            PanelAutoExclude.Name = "PanelAutoExclude";
            // 
            // EditExcludeContainingWords
            // 
            EditExcludeContainingWords.Depth = 0;
            resources.ApplyResources(EditExcludeContainingWords, "EditExcludeContainingWords");
            EditExcludeContainingWords.MaxLength = 32767;
            EditExcludeContainingWords.MouseState = MaterialSkin.MouseState.HOVER;
            EditExcludeContainingWords.Name = "EditExcludeContainingWords";
            EditExcludeContainingWords.PasswordChar = '\0';
            EditExcludeContainingWords.SelectedText = "";
            EditExcludeContainingWords.SelectionLength = 0;
            EditExcludeContainingWords.SelectionStart = 0;
            EditExcludeContainingWords.TabStop = false;
            EditExcludeContainingWords.TextAlign = HorizontalAlignment.Left;
            EditExcludeContainingWords.UseSystemPasswordChar = false;
            EditExcludeContainingWords.TextChanged += EditExcludeContainingWords_TextChanged;
            // 
            // CheckBoxExcludeContainingWords
            // 
            resources.ApplyResources(CheckBoxExcludeContainingWords, "CheckBoxExcludeContainingWords");
            CheckBoxExcludeContainingWords.Depth = 0;
            CheckBoxExcludeContainingWords.MouseLocation = new Point(-1, -1);
            CheckBoxExcludeContainingWords.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxExcludeContainingWords.Name = "CheckBoxExcludeContainingWords";
            CheckBoxExcludeContainingWords.Ripple = true;
            CheckBoxExcludeContainingWords.UseVisualStyleBackColor = true;
            CheckBoxExcludeContainingWords.CheckedChanged += CheckBoxExcludeContainingWords_CheckedChanged;
            // 
            // CheckBoxExcludeNonScraped
            // 
            resources.ApplyResources(CheckBoxExcludeNonScraped, "CheckBoxExcludeNonScraped");
            CheckBoxExcludeNonScraped.Depth = 0;
            CheckBoxExcludeNonScraped.MouseLocation = new Point(-1, -1);
            CheckBoxExcludeNonScraped.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxExcludeNonScraped.Name = "CheckBoxExcludeNonScraped";
            CheckBoxExcludeNonScraped.Ripple = true;
            CheckBoxExcludeNonScraped.UseVisualStyleBackColor = true;
            CheckBoxExcludeNonScraped.CheckedChanged += CheckBoxExcludeNonScraped_CheckedChanged;
            // 
            // LabelAutoExclude
            // 
            LabelAutoExclude.Depth = 0;
            resources.ApplyResources(LabelAutoExclude, "LabelAutoExclude");
            LabelAutoExclude.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelAutoExclude.MouseState = MaterialSkin.MouseState.HOVER;
            LabelAutoExclude.Name = "LabelAutoExclude";
            // 
            // PanelAutoHide2
            // 
            PanelAutoHide2.Controls.Add(EditAutoHideRegions);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHideSupport);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHideAlternate);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHideBest);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHideClone);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHideBeta);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHideDemo);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHidePrototype);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHideTranslation);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHideHack);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHideUnlicensed);
            PanelAutoHide2.Controls.Add(CheckBoxAutoHideRegions);
            resources.ApplyResources(PanelAutoHide2, "PanelAutoHide2");
            PanelAutoHide2.Name = "PanelAutoHide2";
            // 
            // EditAutoHideRegions
            // 
            EditAutoHideRegions.Depth = 0;
            resources.ApplyResources(EditAutoHideRegions, "EditAutoHideRegions");
            EditAutoHideRegions.MaxLength = 32767;
            EditAutoHideRegions.MouseState = MaterialSkin.MouseState.HOVER;
            EditAutoHideRegions.Name = "EditAutoHideRegions";
            EditAutoHideRegions.PasswordChar = '\0';
            EditAutoHideRegions.SelectedText = "";
            EditAutoHideRegions.SelectionLength = 0;
            EditAutoHideRegions.SelectionStart = 0;
            EditAutoHideRegions.TabStop = false;
            EditAutoHideRegions.TextAlign = HorizontalAlignment.Left;
            EditAutoHideRegions.UseSystemPasswordChar = false;
            EditAutoHideRegions.TextChanged += EditAutoHideRegions_TextChanged;
            // 
            // CheckBoxAutoHideSupport
            // 
            resources.ApplyResources(CheckBoxAutoHideSupport, "CheckBoxAutoHideSupport");
            CheckBoxAutoHideSupport.Depth = 0;
            CheckBoxAutoHideSupport.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHideSupport.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHideSupport.Name = "CheckBoxAutoHideSupport";
            CheckBoxAutoHideSupport.Ripple = true;
            CheckBoxAutoHideSupport.UseVisualStyleBackColor = true;
            CheckBoxAutoHideSupport.CheckedChanged += CheckBoxAutoHideSupport_CheckedChanged;
            // 
            // CheckBoxAutoHideAlternate
            // 
            resources.ApplyResources(CheckBoxAutoHideAlternate, "CheckBoxAutoHideAlternate");
            CheckBoxAutoHideAlternate.Depth = 0;
            CheckBoxAutoHideAlternate.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHideAlternate.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHideAlternate.Name = "CheckBoxAutoHideAlternate";
            CheckBoxAutoHideAlternate.Ripple = true;
            CheckBoxAutoHideAlternate.UseVisualStyleBackColor = true;
            CheckBoxAutoHideAlternate.CheckedChanged += CheckBoxAutoHideAlternate_CheckedChanged;
            // 
            // CheckBoxAutoHideBest
            // 
            resources.ApplyResources(CheckBoxAutoHideBest, "CheckBoxAutoHideBest");
            CheckBoxAutoHideBest.Depth = 0;
            CheckBoxAutoHideBest.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHideBest.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHideBest.Name = "CheckBoxAutoHideBest";
            CheckBoxAutoHideBest.Ripple = true;
            CheckBoxAutoHideBest.UseVisualStyleBackColor = true;
            CheckBoxAutoHideBest.CheckedChanged += CheckBoxAutoHideBest_CheckedChanged;
            // 
            // CheckBoxAutoHideClone
            // 
            resources.ApplyResources(CheckBoxAutoHideClone, "CheckBoxAutoHideClone");
            CheckBoxAutoHideClone.Depth = 0;
            CheckBoxAutoHideClone.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHideClone.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHideClone.Name = "CheckBoxAutoHideClone";
            CheckBoxAutoHideClone.Ripple = true;
            CheckBoxAutoHideClone.UseVisualStyleBackColor = true;
            CheckBoxAutoHideClone.CheckedChanged += CheckBoxAutoHideClone_CheckedChanged;
            // 
            // CheckBoxAutoHideBeta
            // 
            resources.ApplyResources(CheckBoxAutoHideBeta, "CheckBoxAutoHideBeta");
            CheckBoxAutoHideBeta.Depth = 0;
            CheckBoxAutoHideBeta.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHideBeta.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHideBeta.Name = "CheckBoxAutoHideBeta";
            CheckBoxAutoHideBeta.Ripple = true;
            CheckBoxAutoHideBeta.UseVisualStyleBackColor = true;
            CheckBoxAutoHideBeta.CheckedChanged += CheckBoxAutoHideBeta_CheckedChanged;
            // 
            // CheckBoxAutoHideDemo
            // 
            resources.ApplyResources(CheckBoxAutoHideDemo, "CheckBoxAutoHideDemo");
            CheckBoxAutoHideDemo.Depth = 0;
            CheckBoxAutoHideDemo.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHideDemo.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHideDemo.Name = "CheckBoxAutoHideDemo";
            CheckBoxAutoHideDemo.Ripple = true;
            CheckBoxAutoHideDemo.UseVisualStyleBackColor = true;
            CheckBoxAutoHideDemo.CheckedChanged += CheckBoxAutoHideDemo_CheckedChanged;
            // 
            // CheckBoxAutoHidePrototype
            // 
            resources.ApplyResources(CheckBoxAutoHidePrototype, "CheckBoxAutoHidePrototype");
            CheckBoxAutoHidePrototype.Depth = 0;
            CheckBoxAutoHidePrototype.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHidePrototype.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHidePrototype.Name = "CheckBoxAutoHidePrototype";
            CheckBoxAutoHidePrototype.Ripple = true;
            CheckBoxAutoHidePrototype.UseVisualStyleBackColor = true;
            CheckBoxAutoHidePrototype.CheckedChanged += CheckBoxAutoHidePrototype_CheckedChanged;
            // 
            // CheckBoxAutoHideTranslation
            // 
            resources.ApplyResources(CheckBoxAutoHideTranslation, "CheckBoxAutoHideTranslation");
            CheckBoxAutoHideTranslation.Depth = 0;
            CheckBoxAutoHideTranslation.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHideTranslation.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHideTranslation.Name = "CheckBoxAutoHideTranslation";
            CheckBoxAutoHideTranslation.Ripple = true;
            CheckBoxAutoHideTranslation.UseVisualStyleBackColor = true;
            CheckBoxAutoHideTranslation.CheckedChanged += CheckBoxAutoHideTranslation_CheckedChanged;
            // 
            // CheckBoxAutoHideHack
            // 
            resources.ApplyResources(CheckBoxAutoHideHack, "CheckBoxAutoHideHack");
            CheckBoxAutoHideHack.Depth = 0;
            CheckBoxAutoHideHack.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHideHack.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHideHack.Name = "CheckBoxAutoHideHack";
            CheckBoxAutoHideHack.Ripple = true;
            CheckBoxAutoHideHack.UseVisualStyleBackColor = true;
            CheckBoxAutoHideHack.CheckedChanged += CheckBoxAutoHideHack_CheckedChanged;
            // 
            // CheckBoxAutoHideUnlicensed
            // 
            resources.ApplyResources(CheckBoxAutoHideUnlicensed, "CheckBoxAutoHideUnlicensed");
            CheckBoxAutoHideUnlicensed.Depth = 0;
            CheckBoxAutoHideUnlicensed.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHideUnlicensed.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHideUnlicensed.Name = "CheckBoxAutoHideUnlicensed";
            CheckBoxAutoHideUnlicensed.Ripple = true;
            CheckBoxAutoHideUnlicensed.UseVisualStyleBackColor = true;
            CheckBoxAutoHideUnlicensed.CheckedChanged += CheckBoxAutoHideUnlicensed_CheckedChanged;
            // 
            // CheckBoxAutoHideRegions
            // 
            resources.ApplyResources(CheckBoxAutoHideRegions, "CheckBoxAutoHideRegions");
            CheckBoxAutoHideRegions.Depth = 0;
            CheckBoxAutoHideRegions.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHideRegions.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHideRegions.Name = "CheckBoxAutoHideRegions";
            CheckBoxAutoHideRegions.Ripple = true;
            CheckBoxAutoHideRegions.UseVisualStyleBackColor = true;
            CheckBoxAutoHideRegions.CheckedChanged += CheckBoxAutoHideRegions_CheckedChanged;
            // 
            // PanelAutoHide
            // 
            PanelAutoHide.Controls.Add(EditAutoHiddenExtentions);
            PanelAutoHide.Controls.Add(CheckBoxAutoHiddenExtention);
            PanelAutoHide.Controls.Add(EditHideContainingWords);
            PanelAutoHide.Controls.Add(CheckBoxHideContainingWords);
            PanelAutoHide.Controls.Add(CheckBoxHideNonScraped);
            PanelAutoHide.Controls.Add(LabelAutoHide);
            resources.ApplyResources(PanelAutoHide, "PanelAutoHide");
            PanelAutoHide.Name = "PanelAutoHide";
            // 
            // EditAutoHiddenExtentions
            // 
            EditAutoHiddenExtentions.Depth = 0;
            resources.ApplyResources(EditAutoHiddenExtentions, "EditAutoHiddenExtentions");
            EditAutoHiddenExtentions.MaxLength = 32767;
            EditAutoHiddenExtentions.MouseState = MaterialSkin.MouseState.HOVER;
            EditAutoHiddenExtentions.Name = "EditAutoHiddenExtentions";
            EditAutoHiddenExtentions.PasswordChar = '\0';
            EditAutoHiddenExtentions.SelectedText = "";
            EditAutoHiddenExtentions.SelectionLength = 0;
            EditAutoHiddenExtentions.SelectionStart = 0;
            EditAutoHiddenExtentions.TabStop = false;
            EditAutoHiddenExtentions.TextAlign = HorizontalAlignment.Left;
            EditAutoHiddenExtentions.UseSystemPasswordChar = false;
            EditAutoHiddenExtentions.TextChanged += EditAutoHiddenExtentions_TextChanged;
            // 
            // CheckBoxAutoHiddenExtention
            // 
            resources.ApplyResources(CheckBoxAutoHiddenExtention, "CheckBoxAutoHiddenExtention");
            CheckBoxAutoHiddenExtention.Depth = 0;
            CheckBoxAutoHiddenExtention.MouseLocation = new Point(-1, -1);
            CheckBoxAutoHiddenExtention.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxAutoHiddenExtention.Name = "CheckBoxAutoHiddenExtention";
            CheckBoxAutoHiddenExtention.Ripple = true;
            CheckBoxAutoHiddenExtention.UseVisualStyleBackColor = true;
            CheckBoxAutoHiddenExtention.CheckedChanged += CheckBoxAutoHiddenExtention_CheckedChanged;
            // 
            // EditHideContainingWords
            // 
            EditHideContainingWords.Depth = 0;
            resources.ApplyResources(EditHideContainingWords, "EditHideContainingWords");
            EditHideContainingWords.MaxLength = 32767;
            EditHideContainingWords.MouseState = MaterialSkin.MouseState.HOVER;
            EditHideContainingWords.Name = "EditHideContainingWords";
            EditHideContainingWords.PasswordChar = '\0';
            EditHideContainingWords.SelectedText = "";
            EditHideContainingWords.SelectionLength = 0;
            EditHideContainingWords.SelectionStart = 0;
            EditHideContainingWords.TabStop = false;
            EditHideContainingWords.TextAlign = HorizontalAlignment.Left;
            EditHideContainingWords.UseSystemPasswordChar = false;
            EditHideContainingWords.TextChanged += EditHideContainingWords_TextChanged;
            // 
            // CheckBoxHideContainingWords
            // 
            resources.ApplyResources(CheckBoxHideContainingWords, "CheckBoxHideContainingWords");
            CheckBoxHideContainingWords.Depth = 0;
            CheckBoxHideContainingWords.MouseLocation = new Point(-1, -1);
            CheckBoxHideContainingWords.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxHideContainingWords.Name = "CheckBoxHideContainingWords";
            CheckBoxHideContainingWords.Ripple = true;
            CheckBoxHideContainingWords.UseVisualStyleBackColor = true;
            CheckBoxHideContainingWords.CheckedChanged += CheckBoxHideContainingWords_CheckedChanged;
            // 
            // CheckBoxHideNonScraped
            // 
            resources.ApplyResources(CheckBoxHideNonScraped, "CheckBoxHideNonScraped");
            CheckBoxHideNonScraped.Depth = 0;
            CheckBoxHideNonScraped.MouseLocation = new Point(-1, -1);
            CheckBoxHideNonScraped.MouseState = MaterialSkin.MouseState.HOVER;
            CheckBoxHideNonScraped.Name = "CheckBoxHideNonScraped";
            CheckBoxHideNonScraped.Ripple = true;
            CheckBoxHideNonScraped.UseVisualStyleBackColor = true;
            CheckBoxHideNonScraped.CheckedChanged += CheckBoxHideNonScraped_CheckedChanged;
            // 
            // LabelAutoHide
            // 
            LabelAutoHide.Depth = 0;
            resources.ApplyResources(LabelAutoHide, "LabelAutoHide");
            LabelAutoHide.ForeColor = Color.FromArgb(222, 0, 0, 0);
            LabelAutoHide.MouseState = MaterialSkin.MouseState.HOVER;
        }

        #endregion
    }
}
