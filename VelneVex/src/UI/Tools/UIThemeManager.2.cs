/*
 * Keeps a list of MaterialForms in step with a light or dark theme and one of a fixed set of color
 * schemes. Any change to Theme, ColorSchemeIndex or the form list calls ApplyTheme. ApplyTheme
 * pushes both settings into the shared MaterialSkinManager singleton, then walks each registered
 * form's control tree and restyles controls by type. Button icons are flattened to a blend of the
 * background and hint colors. Picture boxes use the primary or hint color instead, and
 * ScrapEngineStatus controls get their shared icon cache rebuilt.
 */
using MaterialSkin;
using MaterialSkin.Controls;
using JaltevanLibrary2.Imaging;
using VelneVex.UI.Components;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VelneVex.UI.Tools
{
    public class UIThemeManager
    {
        public MaterialSkinManager.Themes Theme
        {
            get => _Theme;
            set
            {
                // Setting the same value returns early, which avoids restyling every form for
                // nothing.
                if (value == _Theme) return;
                _Theme = value;
                ApplyTheme();
            }
        }

        public int ColorSchemeIndex
        {
            get => _ColorSchemeIndex;
            set
            {
                if (value == _ColorSchemeIndex) return;
                // The index wraps by the number of schemes. With six schemes, 7 becomes 1.
                value %= _ColorShemes.Count;
                _ColorSchemeIndex = value;
                ApplyTheme();
            }
        }

        public void SwitchTheme()
        {
            // LIGHT becomes DARK, and any other value becomes LIGHT.
            Theme = Theme == MaterialSkinManager.Themes.LIGHT ? MaterialSkinManager.Themes.DARK : MaterialSkinManager.Themes.LIGHT;
        }

        public void AddForm(MaterialForm form)
        {
            // A form that is already registered is not added again, but ApplyTheme still runs and
            // restyles every form.
            if (!_Forms.Contains(form))
            {
                MaterialSkinManager.Instance.AddFormToManage(form);
                _Forms.Add(form);
            }
            ApplyTheme();
        }

        public void RemoveForm(MaterialForm form)
        {
            if (_Forms.Contains(form))
            {
                MaterialSkinManager.Instance.RemoveFormToManage(form);
                _Forms.Remove(form);
            }
            // Only the forms still in the list are restyled. The removed form keeps whatever
            // colors it last had.
            ApplyTheme();
        }

        public void ApplyThemeToComponent(MaterialForm form, Control.ControlCollection controls)
        {
            // Blend amount 128 gives the icon tint, a stronger mix than the 24 used for text-box
            // backgrounds.
            var middleColor = DrawHelper.BlendColor(form.SkinManager.GetApplicationBackgroundColor(), form.SkinManager.GetDisabledOrHintColor(), 128);
            ApplyThemeToComponent(controls, form.SkinManager, middleColor);
        }


        void ApplyThemeToComponent(Control.ControlCollection controls, MaterialSkinManager skinmanager, Color middleColor)
        {
            // Every matched type ends with continue, so its child controls are not visited. Only
            // MaterialTabControl and unmatched containers are walked recursively.
            foreach (Control c in controls)
            {
                if (c is MaterialFlatButton fb)
                {
                    if (fb.Icon != null)
                    {
                        // Each pass flattens whatever icon the button holds at that moment, and
                        // the result replaces it.
                        fb.Icon = BitmapEffects.FlattenBitmap(fb.Icon as Bitmap, middleColor);
                    }
                    continue;
                }
                if (c is MaterialRaisedButton rb)
                {
                    if (rb.Icon != null)
                    {
                        rb.Icon = BitmapEffects.FlattenBitmap(rb.Icon as Bitmap, middleColor);
                    }
                    continue;
                }
                if (c is MaterialRollingButton rob)
                {
                    if (rob.Icon != null)
                    {
                        rob.Icon = BitmapEffects.FlattenBitmap(rob.Icon as Bitmap, middleColor);
                    }
                    continue;
                }
                if (c is FastColoredTextBoxNS.FastColoredTextBox fastCodeTexBox)
                {
                    fastCodeTexBox.BackColor = DrawHelper.BlendColor(skinmanager.GetApplicationBackgroundColor(), skinmanager.GetDisabledOrHintColor(), 24);
                    fastCodeTexBox.ForeColor = skinmanager.GetSecondaryTextColor();
                    // The indent margin is given the same background so it blends with the text
                    // area.
                    fastCodeTexBox.IndentBackColor = fastCodeTexBox.BackColor;
                    continue;
                }
                if (c is RichTextBox normalTextBox)
                {
                    normalTextBox.BackColor = DrawHelper.BlendColor(skinmanager.GetApplicationBackgroundColor(), skinmanager.GetDisabledOrHintColor(), 24);
                    normalTextBox.ForeColor = skinmanager.GetSecondaryTextColor();
                    continue;
                }
                if (c is MaterialPictureBox pb)
                {
                    // Grayed pictures take the hint color. Colorized ones are left as they are.
                    var fillcolor = pb.Grayed ? skinmanager.GetDisabledOrHintColor() : skinmanager.ColorScheme.LightPrimaryColor;
                    if (!pb.Colorized)
                    {
                        if (pb.BackgroundImage != null)
                        {
                            pb.BackgroundImage = BitmapEffects.FlattenBitmap(pb.BackgroundImage as Bitmap, fillcolor);
                        }
                        if (pb.Image != null)
                        {
                            pb.Image = BitmapEffects.FlattenBitmap(pb.Image as Bitmap, fillcolor);
                        }
                    }
                    continue;
                }
                if (c is ScrapEngineStatus scrapEngineStatus)
                {
                    // UpdateIcons is static and rebuilds only on a theme change, so calling it for
                    // every status control does little after the first. Invalidate repaints with
                    // the new icons.
                    ScrapEngineStatus.UpdateIcons(skinmanager.Theme);
                    scrapEngineStatus.Invalidate();
                    continue;
                }
                if (c is MaterialTabControl mtc)
                {
                    ApplyThemeToComponent(mtc.Controls, skinmanager, middleColor);
                    continue;
                }
                // Any other control with children is searched recursively, so nested panels and
                // group boxes are reached.
                if (c.Controls.Count > 0)
                {
                    ApplyThemeToComponent(c.Controls, skinmanager, middleColor);
                    continue;
                }
            }
        }

        public void ApplyTheme()
        {
            var skinmanager = MaterialSkinManager.Instance;
            skinmanager.Theme = _Theme;
            // The index is taken modulo the scheme count again before it is used to look up the
            // scheme.
            skinmanager.ColorScheme = _ColorShemes[_ColorSchemeIndex % _ColorShemes.Count];
            foreach (var form in _Forms)
            {
                ApplyThemeToComponent(form, form.Controls);
            }
        }

        List<MaterialForm> _Forms = new List<MaterialForm>();
        /// <summary>
        /// The starting theme is DARK, and the starting scheme index 0 picks the first entry below.
        /// </summary>
        MaterialSkinManager.Themes _Theme = MaterialSkinManager.Themes.DARK;
        int _ColorSchemeIndex;

        /// <summary>
        /// The list is static, so every instance shares it. ColorSchemeIndex wraps by its count,
        /// which is six here.
        /// </summary>
        static List<ColorScheme> _ColorShemes = new List<ColorScheme>
        {
            new ColorScheme( Primary.BlueGrey800, Primary.BlueGrey900, Primary.BlueGrey500, Accent.LightBlue200, TextShade.WHITE ),
            new ColorScheme( Primary.DeepPurple800, Primary.DeepPurple900, Primary.DeepPurple500, Accent.DeepPurple200, TextShade.WHITE ),
            new ColorScheme( Primary.Indigo800, Primary.Indigo900, Primary.Indigo500, Accent.Indigo200, TextShade.WHITE ),
            new ColorScheme( Primary.Teal800, Primary.Teal900, Primary.Teal500, Accent.Teal200, TextShade.WHITE ),
            new ColorScheme( Primary.Brown800, Primary.Brown900, Primary.Brown500, Accent.Amber200, TextShade.WHITE ),
            new ColorScheme( Primary.Grey800, Primary.Grey900, Primary.Grey500, Accent.LightBlue200, TextShade.WHITE )
        };


    }
}
