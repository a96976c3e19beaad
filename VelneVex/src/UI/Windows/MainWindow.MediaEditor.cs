/*
 * Fills the main window's media editor from one selected Media entry, builds the thumbnail and
 * display name for a media, and drives the scrape button's icon and its right-click start.
 * FillMediaEditor is the entry point: it writes the shared detail controls and then calls
 * FillMediaSubType and FillLinkToNode. Each of the three saves _ComponentRefreshing, holds it true
 * while it writes controls, and restores the saved value, so the nested calls leave it true until
 * the outer call returns. A media's position in _CurrentSelectedSystem.Medias, found by
 * GetMediaIndex, decides the move buttons and the XML node name shown. A null media puts every
 * control group into an empty, disabled or reset state.
 */
using MaterialSkin.Controls;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.FrontEnds.Gamelists;
using JaltevanLibrary2.Imaging;
using static JaltevanLibrary2.Imaging.ImageComposition;
using JaltevanLibrary2.Scraping;
using JaltevanLibrary2.Scraping.Reporting;
using VelneVex.Logging;
using VelneVex.Tooling;
using VelneVex.UI.Components;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VelneVex.UI.Windows
{
    public sealed partial class MainWindow : MaterialForm, IGlobalReporting, IGameReporting, IStringLogger, IAccurateTimerCallback
    {
        #region Util methods

        #region Media stuff

        /// <summary>
        /// Both out values are set on every path that returns. Image media get their name from
        /// GetImageText and a sample picture from the manager by ElementType. Internal and user
        /// mixes are composed by the manager, which also supplies the name. Every other media type
        /// uses a fixed bundled sample and resource string. An unknown media type or image subtype
        /// throws NotImplementedException.
        /// </summary>
        private void GetThumbnailFromMedia(Media media, out Image image, out String name)
        {
            switch (media.Type)
            {
                case Media.MediaType.Image:
                    // The display name is resolved before the sample image.
                    name = GetImageText(media.Image);

                    // Each image subtype maps to exactly one ElementType sample. An ImageType
                    // added without a case here throws, even though GetImageText would still fall
                    // back to its enum name.
                    switch (media.Image)
                    {
                        case Media.ImageType.Screenshot:        image = _Manager.GetSampleImage(ElementType.WALLPAPER);  break;
                        case Media.ImageType.TitleScreen:       image = _Manager.GetSampleImage(ElementType.TITLE_SCREENSHOT);  break;
                        case Media.ImageType.FanArt:            image = _Manager.GetSampleImage(ElementType.FANART); break;
                        case Media.ImageType.Box2D:             image = _Manager.GetSampleImage(ElementType.BOX_2D);  break;
                        case Media.ImageType.Box2DSide:         image = _Manager.GetSampleImage(ElementType.BOX_2D_SIDE);    break;
                        case Media.ImageType.Box2DBack:         image = _Manager.GetSampleImage(ElementType.BOX_2D_BACK);    break;
                        case Media.ImageType.Box3D:             image = _Manager.GetSampleImage(ElementType.BOX_FULL);  break;
                        case Media.ImageType.BoxTexture:        image = _Manager.GetSampleImage(ElementType.BOX_TEXTURE);   break;
                        case Media.ImageType.Support:           image = _Manager.GetSampleImage(ElementType.BOX_SUPPORT);    break;
                        case Media.ImageType.SupportTexture:    image = _Manager.GetSampleImage(ElementType.SUPPORT_TEXTURE);break;
                        case Media.ImageType.Wheel:             image = _Manager.GetSampleImage(ElementType.WHEEL);  break;
                        case Media.ImageType.CarbonWheel:       image = _Manager.GetSampleImage(ElementType.WHEEL_CARBON);  break;
                        case Media.ImageType.SteelWheel:        image = _Manager.GetSampleImage(ElementType.WHEEL_STEEL);   break;
                        case Media.ImageType.SteamGrid:         image = _Manager.GetSampleImage(ElementType.STEAMGRID);    break;
                        case Media.ImageType.ScreenMarquee:     image = _Manager.GetSampleImage(ElementType.MARQUEE);break;
                        case Media.ImageType.SmallScreenMarquee:image = _Manager.GetSampleImage(ElementType.MARQUEE_SMALL); break;
                        case Media.ImageType.Marquee:           image = _Manager.GetSampleImage(ElementType.MARQUEE_HD);break;
                        case Media.ImageType.SystemBezel169:    image = _Manager.GetSampleImage(ElementType.SYSTEM_BEZEL_169); break;
                        case Media.ImageType.SystemWheel:       image = _Manager.GetSampleImage(ElementType.SYSTEM_WHEEL);   break;
                        case Media.ImageType.SystemCarbonWheel: image = _Manager.GetSampleImage(ElementType.SYSTEM_WHEEL_CARBON);    break;
                        case Media.ImageType.SystemSteelWheel:  image = _Manager.GetSampleImage(ElementType.SYSTEM_WHEEL_STEEL);     break;
                        case Media.ImageType.SystemBlackWhiteLogo: image = _Manager.GetSampleImage(ElementType.SYSTEM_LOGO);    break;
                        case Media.ImageType.SystemIcon:        image = _Manager.GetSampleImage(ElementType.SYSTEM_ICON);    break;
                        case Media.ImageType.SystemMiniIcon:    image = _Manager.GetSampleImage(ElementType.SYSTEM_MINI_ICON);break;
                        case Media.ImageType.SystemPhoto:       image = _Manager.GetSampleImage(ElementType.SYSTEM_PICTURE); break;
                        case Media.ImageType.SystemPicture:     image = _Manager.GetSampleImage(ElementType.SYSTEM_FRONT_PICTURE); break;
                        case Media.ImageType.SystemController:  image = _Manager.GetSampleImage(ElementType.CONTROLLER);break;
                        case Media.ImageType.SystemScreenMarquee:image = _Manager.GetSampleImage(ElementType.SCREEN_MARQUEE);  break;
                        case Media.ImageType.SystemWallpaper:   image = _Manager.GetSampleImage(ElementType.SYSTEM_WALLPAPER);   break;
                        // The two Recalbox background subtypes take separate V1 and V2 samples,
                        // and GetImageText gives each its own label.
                        case Media.ImageType.SystemBackgroundRecalbox: image = _Manager.GetSampleImage(ElementType.SystemBackgroundRecalboxV1);   break;
                        case Media.ImageType.SystemBackgroundRecalbox2: image = _Manager.GetSampleImage(ElementType.SystemBackgroundRecalboxV2); break;
                        case Media.ImageType.SystemBezel43:    image = _Manager.GetSampleImage(ElementType.SYSTEM_BEZEL_43);  break;
                        case Media.ImageType.SystemBox2D:       image = _Manager.GetSampleImage(ElementType.SystemBox2D);   break;
                        case Media.ImageType.SystemBox3D:       image = _Manager.GetSampleImage(ElementType.SystemBox3D);   break;
                        case Media.ImageType.SystemSupport:     image = _Manager.GetSampleImage(ElementType.SystemSupport); break;
                        case Media.ImageType.SystemSupportTexture: image = _Manager.GetSampleImage(ElementType.SystemSupportTexture); break;
                        case Media.ImageType.SystemBoxTexture:  image = _Manager.GetSampleImage(ElementType.SystemBoxTexture); break;
                        // SystemBezel1610 takes the SystemBackground1610 sample. GetImageText has
                        // no dedicated string for it, so its label is the enum name.
                        case Media.ImageType.SystemBezel1610:   image = _Manager.GetSampleImage(ElementType.SystemBackground1610); break;
                        case Media.ImageType.SystemFanArt:      image = _Manager.GetSampleImage(ElementType.SystemFanart);  break;
                        case Media.ImageType.SystemBackground:  image = _Manager.GetSampleImage(ElementType.SystemBackground); break;
                        case Media.ImageType.LoadingScreen:     image = _Manager.GetSampleImage(ElementType.LoadingScreen); break;
                        case Media.ImageType.HelpImage:         image = _Manager.GetSampleImage(ElementType.HelpImage);     break;
                        default:    throw new NotImplementedException();
                    }
                    break;
                case Media.MediaType.InternalMix:
                    // The name comes from the composition itself through the out parameter, not
                    // from GetImageText.
                    image = _Manager.ComposeInternalMixSampleImage(media.InternalMix, out name);
                    break;
                case Media.MediaType.UserMix:
                    // Composing a user mix needs the mix file path and the current system's id, so
                    // _CurrentSelectedSystem must be set before this case runs.
                    image = _Manager.ComposeUserMixSampleImage(media.LocalMixFile, _CurrentSelectedSystem.SystemId, out name);


                    break;
                case Media.MediaType.Manual:
                    // Manual, video, normalized video, tips, pad-to-key and map media need no
                    // manager call. Each uses a fixed bitmap from the sample resources and a fixed
                    // localized label.
                    image = VelneVex.Properties.Samples._docpdf;
                    name = VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Manual;
                    break;
                case Media.MediaType.Video:
                    image = VelneVex.Properties.Samples._video;
                    name = VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Video;
                    break;
                case Media.MediaType.NormalizedVideo:
                    image = VelneVex.Properties.Samples._normalizedvideo;
                    name = VelneVex.Properties.Resources.NormalizedVideo;
                    break;
                case Media.MediaType.Tips:
                    image = VelneVex.Properties.Samples._tips;
                    name = VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Tips;
                    break;
                case Media.MediaType.Pad2Key:
                    image = VelneVex.Properties.Samples._pad2key;
                    name = VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Pad2Key;
                    break;
                case Media.MediaType.Map:
                    image = VelneVex.Properties.Samples._map;
                    name = VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Map;
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Looks up the composition registered for the mix type in ImageCompositionFactory and
        /// returns the LongName from its Info.
        /// </summary>
        private String GetInternalMixText(Media.InternaMixType mix)
        {
            var element = ImageCompositionFactory.Get(mix);
            var details = element.Info;

            return details.LongName;
        }

        /// <summary>
        /// Maps an image subtype to its localized label from the project resources. Subtypes
        /// without a case here show their enum name, so this method never throws.
        /// </summary>
        private String GetImageText(Media.ImageType img)
        {
            switch (img)
            {
                case Media.ImageType.Screenshot:            return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Screenshot;
                case Media.ImageType.TitleScreen:           return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_TitleScreenshot;
                case Media.ImageType.FanArt:                return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_FanArt;
                case Media.ImageType.Box2D:                 return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Box2D;
                case Media.ImageType.Box2DSide:             return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Box2DSide;
                case Media.ImageType.Box2DBack:             return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Box2DBack;
                case Media.ImageType.Box3D:                 return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Box3D;
                case Media.ImageType.BoxTexture:            return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_BoxTexture;
                // Support reads a resource from the MainWindow group, while its neighbours read
                // from the WizardWindow group.
                case Media.ImageType.Support:               return VelneVex.Properties.Resources.MainWindow_GetMediaNameFromMedia_Support;
                case Media.ImageType.SupportTexture:        return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SupportTexture;
                case Media.ImageType.Wheel:                 return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Wheel;
                case Media.ImageType.CarbonWheel:           return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_CarbonWheel;
                case Media.ImageType.SteelWheel:            return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SteelWheel;
                case Media.ImageType.SteamGrid:             return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SteamGrid;
                case Media.ImageType.ScreenMarquee:         return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_ScreenMarquee;
                case Media.ImageType.SmallScreenMarquee:    return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SmallScreenMarquee;
                case Media.ImageType.Marquee:               return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_Marquee;
                case Media.ImageType.SystemBackgroundRecalbox:  return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SpecialRecalboxV1;
                case Media.ImageType.SystemBackgroundRecalbox2:  return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SpecialRecalboxV2;

                case Media.ImageType.SystemBezel43:         return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemBezel43;
                case Media.ImageType.SystemBezel169:        return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemBezel169;
                case Media.ImageType.SystemWheel:           return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemWheel;
                case Media.ImageType.SystemCarbonWheel:     return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemCarbonWheel;
                case Media.ImageType.SystemSteelWheel:      return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemSteelWheel;
                case Media.ImageType.SystemBlackWhiteLogo:  return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemBlackWhiteLogo;
                case Media.ImageType.SystemIcon:            return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemIcon;
                case Media.ImageType.SystemMiniIcon:        return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemMiniIcon;
                case Media.ImageType.SystemPhoto:           return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemPhoto;
                case Media.ImageType.SystemPicture:         return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemPicture;
                case Media.ImageType.SystemController:      return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemController;
                case Media.ImageType.SystemScreenMarquee:   return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemScreenMarquee;
                case Media.ImageType.SystemWallpaper:       return VelneVex.Properties.Resources.WizardWindow_AddAutoSelectedMedia_SystemWallpaper;
                // SystemBezel1610, and every image type without its own case here, shows its
                // enum name.
                case Media.ImageType.SystemBezel1610:
                default:    return img.ToString();
            }
        }

        /// <summary>
        /// Scans the current system's media list from the start and compares each entry with ==. It
        /// returns the first matching position, or -1 when the media is not in the list. For
        /// example, a list of three with the media last returns 2.
        /// </summary>
        private int GetMediaIndex(Media selected)
        {
            for (int i = 0; i < _CurrentSelectedSystem.Medias.Count; i++)
            {
                if (_CurrentSelectedSystem.Medias[i] == selected)
                    return i;
            }

            return -1;
        }
        #endregion

        #region Fill Functions

        /// <summary>
        /// Sets the link-to-node radio buttons and the storage optimisation checkbox from the
        /// media. It also labels the link option with the gamelist XML node that the media's
        /// position maps to.
        /// </summary>
        private void FillLinkToNode(Media media)
        {
            // The earlier value is restored at the end rather than reset to false, because
            // FillMediaEditor calls this while the flag is already true.
            var preVisibilityState = _ComponentRefreshing;
            _ComponentRefreshing = true;

            if (media == null)
            {
                // With no media the panel is disabled and both radio buttons are cleared.
                // CheckBoxOptimizeMediaStorage.Enabled is left as it was.
                PanelLinkSelection.Enabled = false;
                RadioButtonNodeLink.Checked = false;
                RadioButtonNoLink.Checked = false;
                CheckBoxOptimizeMediaStorage.Checked = false;
            }
            else
            {
                // The link panel follows PanelScrapedMediaSelector, so it is locked whenever the
                // media selector is locked.
                PanelLinkSelection.Enabled = PanelScrapedMediaSelector.Enabled;
                RadioButtonNodeLink.Checked = media.LinkToNode;
                RadioButtonNoLink.Checked = !media.LinkToNode;
                CheckBoxOptimizeMediaStorage.Checked = media.Optimize;
                // Optimisation can be edited only while the media is linked to a node. Its checked
                // state is still shown when it is not linked.
                CheckBoxOptimizeMediaStorage.Enabled = media.LinkToNode;

                // XML Tag name
                String name = GamelistFactory.GetXmlNode(_CurrentSelectedSystem.GameList.Type, _CurrentSelectedSystem.Medias, GetMediaIndex(media));

                // A node named image gives the text with <image> filled in. When the factory
                // returns null, the None resource is used instead.
                RadioButtonNodeLink.Text = String.Format(VelneVex.Properties.Resources.MainWindow_FillLinkToNode_LinkToNode0,
                    (name == null ? VelneVex.Properties.Resources.MainWindow_FillLinkToNode_None : ("<" + name + ">")));

            }

            _ComponentRefreshing = preVisibilityState;
        }

        /// <summary>
        /// Shows exactly one subtype editor for the media's type and loads both selector positions.
        /// UserMix shows the file edit and its button, InternalMix shows the mix selector and its
        /// arrows, and Image shows the image selector and its arrows. Other types show none of
        /// them.
        /// </summary>
        private void FillMediaSubType(Media media)
        {
            var preVisibilityState = _ComponentRefreshing;
            _ComponentRefreshing = true;

            if (media == null)
            {
                // The null state resets both selectors to position 0 and hides the mix controls.
                // It leaves the image selector and the subtype picture visible.
                RollingButtonInternalMixSelector.Selected = RollingButtonImageSelector.Selected = 0;
                EditUserProvidedMix.Visible = EditUserProvidedMix.Enabled = ButtonUserProvidedMix.Visible = ButtonUserProvidedMix.Enabled = false;
                RollingButtonInternalMixSelector.Visible = RollingButtonInternalMixSelector.Enabled = ButtonInternalMixSelectorInc.Visible = ButtonInternalMixSelectorInc.Enabled = ButtonInternalMixSelectorDec.Visible = ButtonInternalMixSelectorDec.Enabled = false;
                RollingButtonImageSelector.Visible = RollingButtonImageSelector.Enabled = ButtonImageSelectorInc.Visible = ButtonImageSelectorInc.Enabled = ButtonImageSelectorDec.Enabled = ButtonImageSelectorDec.Visible = true;
                PictureBoxMediaSubType.Visible = true;
            }
            else
            {
                // Both selectors receive their stored values as int, including the hidden one.
                // Switching the type later therefore shows the subtype the media already holds.
                RollingButtonInternalMixSelector.Selected = (int)media.InternalMix;
                RollingButtonImageSelector.Selected = (int)media.Image;
                EditUserProvidedMix.Visible = EditUserProvidedMix.Enabled = media.Type == Media.MediaType.UserMix;
                ButtonUserProvidedMix.Visible = ButtonUserProvidedMix.Enabled = media.Type == Media.MediaType.UserMix;
                RollingButtonInternalMixSelector.Visible = RollingButtonInternalMixSelector.Enabled = media.Type == Media.MediaType.InternalMix;
                ButtonInternalMixSelectorInc.Visible = ButtonInternalMixSelectorInc.Enabled = media.Type == Media.MediaType.InternalMix;
                ButtonInternalMixSelectorDec.Visible = ButtonInternalMixSelectorDec.Enabled = media.Type == Media.MediaType.InternalMix;
                RollingButtonImageSelector.Visible = RollingButtonImageSelector.Enabled = media.Type == Media.MediaType.Image;
                ButtonImageSelectorInc.Visible = ButtonImageSelectorInc.Enabled = media.Type == Media.MediaType.Image;
                ButtonImageSelectorDec.Visible = ButtonImageSelectorDec.Enabled = media.Type == Media.MediaType.Image;

                // The comparison uses the enum's underlying values, so only types declared with a
                // value below Video show the subtype picture.
                PictureBoxMediaSubType.Visible = media.Type < Media.MediaType.Video;
            }

            _ComponentRefreshing = preVisibilityState;
        }

        /// <summary>
        /// Writes the media's type, output folder, empty-folder flag, resize settings and
        /// move-button states. It then fills the subtype and link controls while the refresh flag
        /// is still held true.
        /// </summary>
        private void FillMediaEditor(Media media)
        {
            var preVisibilityState = _ComponentRefreshing;
            _ComponentRefreshing = true;

            // Both resize fields are right-aligned on every call, whether or not a media is given.
            EditResizeWidth.TextAlign = EditResizeHeight.TextAlign = HorizontalAlignment.Right;

            if (media == null)
            {
                // With no media the details panel is disabled, every text field is emptied and
                // every checkbox is cleared.
                PanelMediaDetails.Enabled = false;
                RollingButtonMediaTypeSelector.Selected = 0;
                EditUserProvidedMix.Text = EditMediaOutputFolder.Text = "";
                EditResizeWidth.Text = EditResizeHeight.Text = "";
                EditResizeWidth.Enabled = EditResizeHeight.Enabled = false;
                PanelImageResizeConfig.Enabled = PanelImageResizeConfig.Visible = false;
                CheckBoxMediaEmptyOutputFolder.Checked = CheckBoxResizeWidth.Checked = CheckBoxResizeHeight.Checked = CheckBoxKeepImageRatio.Checked = false;
            }
            else
            {
                // Like the link panel, the details panel is enabled only when
                // PanelScrapedMediaSelector is enabled.
                PanelMediaDetails.Enabled = PanelScrapedMediaSelector.Enabled;
                RollingButtonMediaTypeSelector.Selected = (int)media.Type;
                EditUserProvidedMix.Text = media.LocalMixFile;
                EditMediaOutputFolder.Text = media.OutputFolder;
                CheckBoxMediaEmptyOutputFolder.Checked = media.EmptyOutputFolder;
                // Resize settings apply only to types valued below Video, which is the same test
                // that shows the subtype picture.
                PanelImageResizeConfig.Enabled = PanelImageResizeConfig.Visible = media.Type < Media.MediaType.Video;
                CheckBoxResizeWidth.Checked = media.ResizeWidth;
                CheckBoxResizeHeight.Checked = media.ResizeHeight;
                EditResizeWidth.Enabled = media.ResizeWidth;
                EditResizeHeight.Enabled = media.ResizeHeight;
                // A size is shown only when its resize flag is on. For example, ResizeWidth true
                // with a value of 640 shows 640. With the flag off the field is empty and
                // disabled, but the stored value is kept.
                EditResizeWidth.Text = (media.ResizeWidth ? media.ResizeWidthValue.ToString() : "");
                EditResizeHeight.Text = (media.ResizeHeight ? media.ResizeHeightValue.ToString() : "");
                CheckBoxKeepImageRatio.Checked = media.KeepRatio;

                // The position decides which move buttons work. In a list of four, index 0
                // disables both left buttons and index 3 disables both right buttons. A media that
                // is not found gives -1, which counts as first only if never and as last only when
                // the list is empty.
                int mediaIndex = GetMediaIndex(media);
                bool isFirst = mediaIndex == 0;
                bool isLast = mediaIndex == _CurrentSelectedSystem.Medias.Count - 1;

                ButtonMediaMoveLeft.Enabled = ButtonMediaMoveToLeft.Enabled = !isFirst;
                ButtonMediaMoveRight.Enabled = ButtonMediaMoveToRight.Enabled = !isLast;
            }

            // These calls run after the shared fields are written and before the flag is restored.
            // Each one saves true and restores true.
            FillMediaSubType(media);
            FillLinkToNode(media);

            _ComponentRefreshing = preVisibilityState;
        }
        #endregion
        #endregion

        #region Integration Features

        /// <summary>
        /// Picks the scrape button icon from _ScrapingState. It shows run when idle, cancel while
        /// initializing, scraping or processing, and ok after completion or a user abort. Any other
        /// state throws NotImplementedException.
        /// </summary>
        void UpdateScrapButton()
        {
            Bitmap sourceBitMap;

            switch (_ScrapingState)
            {
                case ScrapingState.Idle:                    sourceBitMap = VelneVex.Properties.Resources.scrapbuttonrun; break;
                case ScrapingState.Scraping:
                case ScrapingState.Initialize:
                case ScrapingState.Process:
                                                            sourceBitMap = VelneVex.Properties.Resources.scrapbuttoncancel; break;
                case ScrapingState.AbortedByUser:
                case ScrapingState.Completed:               sourceBitMap = VelneVex.Properties.Resources.scrapbuttonok; break;
                default:                                    throw new NotImplementedException();
            }

            var pre = ButtonScrap.Icon;
            // The icon is flattened with the skin's primary text colour. The previous icon is
            // disposed only after the new one is assigned, and it is skipped when there was none,
            // as on the first call.
            ButtonScrap.Icon = sourceBitMap.FlattenBitmap(SkinManager.GetPrimaryTextColor());
            if (pre != null)
                pre.Dispose();
        }

        /// <summary>
        /// A right click opens system selection only while no scrape is running. Left clicks and
        /// clicks in any other state do nothing here.
        /// </summary>
        private void ButtonScrap_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && _ScrapingState == ScrapingState.Idle)
            {
                var selectedSystems = SystemListDialog.SelectConfiguredSystem(_Manager);

                // A null result from the dialog starts nothing.
                if (selectedSystems != null)
                {
                    // The current system's UniqueId is recorded before scraping starts. The window
                    // passes itself for both reporter arguments because it implements both
                    // reporting interfaces.
                    _OriginalUniqueId = _CurrentSelectedSystem.UniqueId;

                    _Manager.StartScrapping(selectedSystems, this, this);
                }
            }
        }
        #endregion
    }
}
