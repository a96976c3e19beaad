/*
 * Keeps registered MaterialSkin forms in one theme and one colour scheme. Changing Theme or
 * ColorSchemeIndex, or adding or removing a form, calls ApplyTheme. ApplyTheme writes both values
 * to the shared MaterialSkinManager instance, then walks every registered form's controls to
 * recolour text boxes and re-tint icons and pictures.
 */
using FastColoredTextBoxNS;
using MaterialSkin;
using MaterialSkin.Controls;
using JaltevanLibrary2.Imaging;
using VelneVex.UI.Components;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static MaterialSkin.MaterialSkinManager;

namespace VelneVex.UI.Tools {
    public class UIThemeManager {

        /// <summary>
        /// Each form here is also registered with the global MaterialSkinManager. A form is never
        /// added twice.
        /// </summary>
        private List<MaterialForm> _Forms = new List<MaterialForm>();
        private Themes _Theme = Themes.DARK;
        /// <summary>
        /// Static, so every manager instance picks from the same six schemes.
        /// </summary>
        private static List<ColorScheme> _ColorShemes = new List<ColorScheme>() {
            new ColorScheme(Primary.BlueGrey800, Primary.BlueGrey900, Primary.BlueGrey500, Accent.LightBlue200, TextShade.WHITE),
            new ColorScheme(Primary.DeepPurple800, Primary.DeepPurple900, Primary.DeepPurple500, Accent.DeepPurple200, TextShade.WHITE),
            new ColorScheme(Primary.Indigo800, Primary.Indigo900, Primary.Indigo500, Accent.Indigo200, TextShade.WHITE ),
            new ColorScheme(Primary.Teal800, Primary.Teal900, Primary.Teal500, Accent.Teal200, TextShade.WHITE ),
            new ColorScheme(Primary.Brown800, Primary.Brown900, Primary.Brown500, Accent.Amber200, TextShade.WHITE ),
            new ColorScheme(Primary.Grey800, Primary.Grey900, Primary.Grey500, Accent.LightBlue200, TextShade.WHITE)
        };

        private int _ColorSchemeIndex = 0;

        public Themes Theme {
            get => _Theme;
            set {
                if (value != _Theme) {
                    _Theme = value;
                    ApplyTheme();
                }
            }
        }

        public int ColorSchemeIndex {
            get => _ColorSchemeIndex;
            set {
                if (value != _ColorSchemeIndex) {
                    // Wraps the index into the list: with six schemes, setting 8 stores 2. The
                    // comparison runs before wrapping, so setting 6 while the index is 0 still
                    // reapplies scheme 0.
                    value = value % _ColorShemes.Count;
                    _ColorSchemeIndex = value;
                    ApplyTheme();
                }
            }
        }

        public void SwitchTheme() {
            Theme = Theme == Themes.DARK ? Themes.LIGHT : Themes.DARK;
        }

        public void AddForm(MaterialForm form) {
            if (!_Forms.Contains(form)) {
                MaterialSkinManager.Instance.AddFormToManage(form);
                _Forms.Add(form);
            }
            // Runs even when the form was already registered, so adding a form again re-themes
            // every form.
            ApplyTheme();
        }

        public void RemoveForm(MaterialForm form) {
            if (_Forms.Contains(form)) {
                MaterialSkinManager.Instance.RemoveFormToManage(form);
                _Forms.Remove(form);
            }
            ApplyTheme();
        }

        public void ApplyThemeToComponent(MaterialForm form, Control.ControlCollection controls) {
            // The middle colour is the background and hint colours mixed by DrawHelper.BlendColor
            // at 128. It tints the button icons.
            Color middleColor = DrawHelper.BlendColor(form.SkinManager.GetApplicationBackgroundColor(), form.SkinManager.GetDisabledOrHintColor(), 128);
            ApplyThemeToComponent(controls, form.SkinManager, middleColor);
        }


        /// <summary>
        /// A control that matches a typed branch is handled and its children are skipped, except
        /// for MaterialTabControl. Any other control that has children is walked recursively.
        /// </summary>
        private void ApplyThemeToComponent(Control.ControlCollection controls, MaterialSkinManager skinmanager, Color middleColor) {
            foreach (Control control in controls) {
                if (control is MaterialFlatButton fb) {
                    // The icon is treated as a Bitmap and replaced by its FlattenBitmap result on
                    // every pass.
                    if (fb.Icon != null)
                        fb.Icon = (Image) (fb.Icon as Bitmap).FlattenBitmap(middleColor);
                } else if (control is MaterialRaisedButton rb) {
                    if (rb.Icon != null)
                        rb.Icon = (Image) (rb.Icon as Bitmap).FlattenBitmap(middleColor);
                } else if (control is MaterialRollingButton rob) {
                    if (rob.Icon != null)
                        rob.Icon = (Image) (rob.Icon as Bitmap).FlattenBitmap(middleColor);
                } else if (control is FastColoredTextBox fctb) {
                    // The background mixes the application background and hint colours at 24. The
                    // indent area is given the same colour.
                    fctb.BackColor = DrawHelper.BlendColor(skinmanager.GetApplicationBackgroundColor(), skinmanager.GetDisabledOrHintColor(), 24);
                    fctb.ForeColor = skinmanager.GetSecondaryTextColor();
                    fctb.IndentBackColor = fctb.BackColor;
                } else if (control is RichTextBox rtb) {
                    rtb.BackColor = DrawHelper.BlendColor(skinmanager.GetApplicationBackgroundColor(), skinmanager.GetDisabledOrHintColor(), 24);
                    rtb.ForeColor = skinmanager.GetSecondaryTextColor();
                } else if (control is MaterialPictureBox mpb) {
                    // Grayed pictures take the hint colour and others the light primary colour.
                    // Pictures marked Colorized are left alone.
                    Color color = mpb.Grayed ? skinmanager.GetDisabledOrHintColor() : skinmanager.ColorScheme.LightPrimaryColor;
                    if (!mpb.Colorized) {
                        if (mpb.BackgroundImage != null)
                            mpb.BackgroundImage = (Image) (mpb.BackgroundImage as Bitmap).FlattenBitmap(color);
                        if (mpb.Image != null)
                            mpb.Image = (Image) (mpb.Image as Bitmap).FlattenBitmap(color);
                    }
                } else if (control is ScrapEngineStatus ses) {
                    // UpdateIcons is static, so it runs once for each ScrapEngineStatus found.
                    // Invalidate then repaints this instance.
                    ScrapEngineStatus.UpdateIcons(skinmanager.Theme);
                    ses.Invalidate();
                } else if (control is MaterialTabControl mtc) {
                    ApplyThemeToComponent(mtc.Controls, skinmanager, middleColor);
                } else if (control.Controls.Count > 0) {
                    ApplyThemeToComponent(control.Controls, skinmanager, middleColor);
                }
            }
        }

        public void ApplyTheme() {
            var sm = MaterialSkinManager.Instance;
            sm.Theme = _Theme;
            // Theme and scheme are set on the process-wide singleton before any form is walked.
            sm.ColorScheme = _ColorShemes[_ColorSchemeIndex % _ColorShemes.Count];

            foreach (var form in _Forms) {
                ApplyThemeToComponent(form, form.Controls);
            }
        }

    }
}
