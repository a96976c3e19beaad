/*
 * Shows a modal picker of systems as a grid of toggle buttons, optionally grouped under foldable
 * category headers, and returns what the user pushed. Each public entry point reuses the single
 * instance, calls PrepareWindow to reset state and title, sets Type, then calls BuildSystemList.
 * BuildSystemList gathers names and ids, routes each through AddSystem to LookupPanel and
 * AddNextSystemButton, and ends with FlushPanels and AdjustPanelSizes. _CategoryPanels and
 * _CategoryFolded are shared by layout, folding and selection reading, so PrepareWindow must run
 * before each build. After ShowDialog returns OK, the pushed buttons' Tag values are read back as
 * the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MaterialSkin;
using MaterialSkin.Controls;

using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;

namespace VelneVex.UI.Windows
{
	public class SystemListDialog : MaterialSkin.Controls.MaterialForm
	{
		/// <summary>
		/// Created lazily by Instance and then reused by every static entry point.
		/// </summary>
		private static SystemListDialog _Instance;
		
		private Manager _Manager;

		/// <summary>
		/// Selects which systems BuildSystemList gathers and whether several buttons can be pushed
		/// at once.
		/// </summary>
		private enum ListType
		{
			RawSystems,
			ConfiguredSystems,
			ConfiguredSystemsWidthMedia
		}
		ListType Type;

		private const int _ButtonWidth = 160;
		private const int _ButtonHeight = 96;
		private const int _Padding = 8;
		private const int _ButtonPerRow = 6;
		/// <summary>
		/// Full width of one row: 8 + (160 + 8) * 6 = 1016 pixels; PrepareWindow sizes the form
		/// from it.
		/// </summary>
		private const int _ButtonRowWidth = _Padding + ((_ButtonWidth + _Padding) * _ButtonPerRow);
		/// <summary>
		/// Left edge of the sixth button, 8 + 168 * 5 = 848; a button whose left would exceed this
		/// wraps to a new row, so each row holds six.
		/// </summary>
		private const int _LastHorizontalPosition = _Padding + ((_ButtonWidth + _Padding) * (_ButtonPerRow - 1));

		private IContainer components;
		private Panel PanelGlobalContainer;
		private MaterialVerticalScrollbar ScrollbarSystems;
		private Panel PanelSystemsOuter;
		private MaterialPanel PanelSystemInner;
		private Panel PanelBottomBar;
		private MaterialFlatButton ButtonOk;
		private MaterialFlatButton ButtonCancel;
		private MaterialCheckBox CheckBoxShowCategories;

		/// <summary>
		/// Keyed by category name, or by the empty string for the single ungrouped panel; being
		/// sorted, FlushPanels stacks the panels and GetSelectedIds reads them in key order.
		/// </summary>
		private SortedDictionary<string, Panel> _CategoryPanels = new SortedDictionary<string, Panel>();
		/// <summary>
		/// Folded flag for each key of _CategoryPanels; AdjustPanelSizes and FoldingButtonClick
		/// index it with each panel's Tag, so every panel needs an entry.
		/// </summary>
		private Dictionary<string, bool> _CategoryFolded = new Dictionary<string, bool>();

		public SystemListDialog(Manager manager)
		{
			_Manager = manager;
			this.InitializeComponent();
			manager.Configuration.Theme.AddForm(this);

			// Setting DialogResult on both buttons makes them end ShowDialog with OK or Cancel.
			ButtonCancel.DialogResult = DialogResult.Cancel;
			ButtonOk.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Resets per-build state and sizes the window; clearing both dictionaries makes the next
		/// build start with no panels and no fold states.
		/// </summary>
		private void PrepareWindow(string title)
		{
			_CategoryPanels.Clear(); 
			_CategoryFolded.Clear();
			// Form width is the button row width (1016) plus the custom scrollbar width.
			this.Width = _ButtonRowWidth + ScrollbarSystems.Width;
			// The inner panel is made wider than its outer container by the system scrollbar
			// width, so that strip lies past the outer panel's right edge; ScrollbarSystems is
			// linked to the inner panel in InitializeComponent.
			PanelSystemInner.Width = PanelSystemsOuter.Width + SystemInformation.VerticalScrollBarWidth;
			// The list area uses the theme background blended 32 toward black.
			PanelSystemsOuter.BackColor = DrawHelper.BlendColor(this.SkinManager.GetApplicationBackgroundColor(), Color.Black, 32);

			// A null title comes from the category checkbox rebuild, which keeps the current title.
			ButtonOk.Enabled = false;
			if (title != null)
			{
				this.Text = title;
			}
		}

		/// <summary>
		/// Returns the panel a system's button goes into. Without categories every system shares
		/// one unlabelled panel keyed and tagged by the empty string; with categories the panel is
		/// found or created from the manager's category for systemId, with a header label holding a
		/// fold button.
		/// </summary>
		private Panel LookupPanel(int systemId, bool category)
		{
			Panel panel = null;

			if (!category)
			{
				if (_CategoryPanels.Count == 0)
				{
					panel = new Panel()
					{
						Width = PanelSystemsOuter.Width,
						Height = 10,
						Tag = string.Empty,
						AutoSizeMode = AutoSizeMode.GrowAndShrink,
						Padding = new Padding(_Padding)
					};
					_CategoryPanels.Add(string.Empty, panel);
					_CategoryFolded.Add(string.Empty, false);
				}

				return _CategoryPanels[string.Empty];
			}

			var name = _Manager.GetSystemCategory(systemId);
			if (_CategoryPanels.ContainsKey(name))
			{
				panel = _CategoryPanels[name];
			}
			else
			{
				panel = new Panel()
				{
					Width = PanelSystemsOuter.Width,
					Height = 10,
					Tag = name,
					AutoSizeMode = AutoSizeMode.GrowAndShrink,
					Padding = new Padding(_Padding)
				};

				// Header tinted by blending 96 toward red; it is added first, so Controls[0] is
				// the header that AdjustPanelSizes uses for the folded height and the icon.
				var label = new MaterialLabel()
				{
					BackColor = DrawHelper.BlendColor(this.SkinManager.GetApplicationBackgroundColor(), Color.Red, 96),
					AutoSize = false,
					TextAlign = ContentAlignment.MiddleLeft,
					Text = "   " + name,
					Font = new Font(this.SkinManager.ROBOTO_MEDIUM_11, FontStyle.Bold),
					Width = panel.Width,
					Dock = DockStyle.Top
				};
				label.Height += 16;
				if (!_CategoryFolded.ContainsKey(name))
				{
					_CategoryFolded.Add(name, false);
				}
				// The fold button's Tag carries the category name, which FoldingButtonClick uses
				// as the key into both dictionaries.
				var folding = new MaterialFlatButton()
				{
					AutoSize = true,
					Icon = Properties.Resources.icondown,
					Text = string.Empty,
					Tag = name,
					Dock = DockStyle.Right
				};
				folding.Click += FoldingButtonClick;
				label.Controls.Add(folding);

				panel.Controls.Add(label);
				_CategoryPanels.Add(name, panel);

				// Theme is applied after the header is added so the new label and button are
				// styled with it.
				_Manager.Configuration.Theme.ApplyThemeToComponent(this, panel.Controls);
			}

			return panel;
		}

		/// <summary>
		/// Stacks panels top to bottom with _Padding between them; adding AutoScrollPosition.Y,
		/// which is zero or negative, keeps positions relative to the content's origin when the
		/// list is scrolled.
		/// </summary>
		private void AdjustPanelSizes()
		{
			var top = 0;

			foreach(var c in PanelSystemInner.Controls)
			{
				if (c is Panel panel)
				{
					panel.Top = top + PanelSystemInner.AutoScrollPosition.Y;
					var folded = _CategoryFolded[(string)panel.Tag];
					// Folded: header height plus padding; open: bottom of the last child plus
					// padding, e.g. a last button ending at 216 gives 224.
					panel.Height = folded ? (panel.Controls[0].Height + _Padding) : (panel.Controls[panel.Controls.Count - 1].Bottom + _Padding);

					/* Fix the folding button icon */
					if (panel.Controls[0] is MaterialLabel label)
					{
						if (label.Controls[0] is MaterialFlatButton fbutton)
						{
							// Folded panels show icondown, open ones iconup.
							fbutton.Icon = _CategoryFolded[(string)panel.Tag] ? Properties.Resources.icondown : Properties.Resources.iconup;
						}
					}
					top += panel.Height + _Padding;
				}
			}
		}

		/// <summary>
		/// Replaces the inner panel's children with every category panel in key order, then lays
		/// them out; it must follow the AddSystem calls.
		/// </summary>
		private void FlushPanels()
		{
			PanelSystemInner.Controls.Clear();
			foreach (var panel in _CategoryPanels.Values)
			{
				PanelSystemInner.Controls.Add(panel);
			}
			AdjustPanelSizes();
		}

		/// <summary>
		/// Places the next button to the right of the panel's last control, or at (8, 8) in an
		/// empty panel.
		/// </summary>
		private void AddNextSystemButton(Panel container, string systemName, KeyValuePair<Guid,int> ids, bool multipleselection)
		{
			Control lastControl = container.Controls.Count == 0 ? null : container.Controls[container.Controls.Count - 1];

			int left = lastControl == null ? _Padding : lastControl.Left + lastControl.Width + _Padding;
			int top = lastControl == null ? _Padding : lastControl.Top;

			// Wrap: after a button at left 848 the next left is 848 + 160 + 8 = 1016 > 848, so it
			// moves to left 8 and down by the previous control's height plus 8.
			if (left > _LastHorizontalPosition)
			{
				left = _Padding;
				top += lastControl.Height + _Padding;
			}

			// MutualExclusive is set when only one pick is allowed; Tag holds the (Guid, system
			// id) pair read back by GetSelectedIds.
			var button = new MaterialFlatFlipFlopButton()
			{
				Left = left,
				Top = top,
				Width = _ButtonWidth,
				Height = _ButtonHeight,
				Icon = _Manager.GetBestSteelWheel(ids.Value),
				Text = systemName,
				MutualExclusive = !multipleselection,
				Font = this.SkinManager.ROBOTO_MEDIUM_06,
				Tag = ids,
				TopWrappingControl = PanelSystemInner
			};

			button.Click += ButtonSystemClick;
			container.Controls.Add(button);

			// Grows the panel to fit: from the initial height 10, a button at top 8 and height 96
			// ends at 104, so the panel becomes 112.
			if (container.Height < (button.Top + button.Height + (_Padding/2)))
			{
				container.Height = (button.Top + button.Height + _Padding);
			}
		}

		private void AddSystem(string systemName, KeyValuePair<Guid, int> ids, bool category, bool multipleselection)
		{
			var panel = LookupPanel(ids.Value, category);
			AddNextSystemButton(panel, systemName, ids, multipleselection);
		}

		private void BuildSystemList()
		{
			SortedDictionary<string, KeyValuePair<Guid, int>> rawSystems = null;
			bool multiple = false;

			// RawSystems lists every supported system with Guid.Empty and allows several picks;
			// ConfiguredSystemsWidthMedia allows one pick; ConfiguredSystems allows several.
			switch (Type)
			{
				case ListType.RawSystems:
					{
						var systems = _Manager.GetSortedSystemByName();
						rawSystems = new SortedDictionary<string, KeyValuePair<Guid, int>>();
						foreach (string name in systems.Keys)
						{
							rawSystems.Add(name, new KeyValuePair<Guid, int>(Guid.Empty, systems[name]));
						}
						multiple = true;
						break;
					}

				case ListType.ConfiguredSystemsWidthMedia:
					{
						rawSystems = new SortedDictionary<string, KeyValuePair<Guid, int>>();
						// The all-systems entry is listed under the name of system id 0, and only
						// when it has media.
						if (_Manager.Configuration.AllSystems.Medias.Count != 0)
						{
							rawSystems.Add(_Manager.GetSystemName(0), new KeyValuePair<Guid, int>(_Manager.Configuration.AllSystems.UniqueId, 0));
						}
						foreach (RetroSystem system in _Manager.Configuration.Systems)
						{
							var name = _Manager.GetSystemName(system.SystemId);
							// Systems sharing a system name collapse to the first one met.
							if (system.Medias.Count != 0 && !rawSystems.ContainsKey(name))
							{
								rawSystems.Add(name, new KeyValuePair<Guid, int>(system.UniqueId, system.SystemId));
							}
						}
						break;
					}

				case ListType.ConfiguredSystems:
					{
						rawSystems = new SortedDictionary<string, KeyValuePair<Guid, int>>();
						foreach (RetroSystem system in _Manager.Configuration.Systems)
						{
							// Configured systems are keyed by their games path's file name without
							// extension; a later system with the same key is skipped.
							var path = System.IO.Path.GetFileNameWithoutExtension(system.GamesAndRoms.Path);
							if (!rawSystems.ContainsKey(path))
							{
								rawSystems.Add(path, new KeyValuePair<Guid, int>(system.UniqueId, system.SystemId));
							}
						}
						multiple = true;
						break;
					}
			}

			// Layout stays suspended while buttons are added and is resumed after sizing.
			PanelSystemInner.SuspendLayout();
			foreach (var name in rawSystems.Keys)
			{
				this.AddSystem(name, rawSystems[name], CheckBoxShowCategories.Checked, multiple);
			}
			this.FlushPanels();
			// Minimum height is 66% of the primary screen's working area, in integer math, e.g.
			// 1040 gives 686.
			int miminumHeight = (Screen.PrimaryScreen.WorkingArea.Height * 66) / 100;
			if (this.Height < miminumHeight)
			{
				this.Height = miminumHeight;
			}
			PanelGlobalContainer.Top = 64;

			PanelSystemInner.ResumeLayout();
		}
		/// <summary>
		/// Rebuilds with the same Type in the other grouping; the buttons are recreated, so earlier
		/// picks are dropped and OK is disabled again.
		/// </summary>
		private void CheckBoxShowCategories_CheckedChanged(object sender, EventArgs e)
		{
			this.PrepareWindow(null);
			this.BuildSystemList();
		}

		/// <summary>
		/// Flips the category's folded flag, lays out all panels again and scrolls the header back
		/// into view.
		/// </summary>
		private void FoldingButtonClick(object sender, EventArgs e)
		{
			var button = (MaterialSkin.Controls.MaterialFlatButton)sender;
			var label = (MaterialLabel)button.Parent;
			var title = button.Tag as string;
			/* Toggle the folded state */
			var value = !_CategoryFolded[title];
			_CategoryFolded[title] = value;
			
			this.AdjustPanelSizes();
			_CategoryPanels[title].ScrollControlIntoView(label);
		}

		private void ButtonSystemClick(object sender, EventArgs e)
		{
			// OK is enabled only while at least one button is pushed.
			this.ButtonOk.Enabled = this.GetSelectedIdCount() != 0;
		}

		/// <summary>
		/// Collects the Tags of pushed buttons, panel by panel in key order, then in control order
		/// within each panel.
		/// </summary>
		private List<KeyValuePair<Guid, int>> GetSelectedIds()
		{
			List<KeyValuePair<Guid, int>> result = new List<KeyValuePair<Guid, int>>();

			foreach (Panel panel in _CategoryPanels.Values)
			{
				foreach (var control in panel.Controls)
				{
					if (control is MaterialFlatFlipFlopButton button)
					{
						if (button.Pushed)
						{
							result.Add((KeyValuePair<Guid, int>)button.Tag);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Same walk as GetSelectedIds, but only counts.
		/// </summary>
		private int GetSelectedIdCount()
		{
			int count = 0;

			foreach (Panel panel in _CategoryPanels.Values)
			{
				foreach (var control in panel.Controls)
				{
					if (control is MaterialFlatFlipFlopButton button)
					{
						if (button.Pushed)
						{
							count++;
						}
					}
				}
			}

			return count;
		}

		/// <summary>
		/// The manager given on the first call is the one the form keeps; later calls reuse the
		/// form as it is.
		/// </summary>
		public static SystemListDialog Instance(Manager manager)
		{
			return _Instance ?? (_Instance = new SystemListDialog(manager));
		}

		/// <summary>
		/// Returns the media of the system whose Guid is first among the picks, or null on cancel.
		/// </summary>
		public static Collection<Media> SelectMediaFromSystem(Manager manager)
		{
			var form = SystemListDialog.Instance(manager);
			form.PrepareWindow(Properties.Resources.SystemListDialog_SelectMediaFromSystem_CopyMediaFromWhichSystem);
			form.Type = ListType.ConfiguredSystemsWidthMedia;
			form.BuildSystemList();
			if (form.ShowDialog() == DialogResult.OK)
			{
				return manager.GetSystem(form.GetSelectedIds()[0].Key).Medias;
			}

			return null;
		}

		/// <summary>
		/// Returns the system for every picked Guid, or null on cancel.
		/// </summary>
		public static RetroSystem[] SelectConfiguredSystem(Manager manager)
		{
			var form = SystemListDialog.Instance(manager);
			form.PrepareWindow(Properties.Resources.SystemListDialog_SelectConfiguredSystem_SelectAConfiguredSystem);
			form.Type = ListType.ConfiguredSystems;
			form.BuildSystemList();
			if (form.ShowDialog() == DialogResult.OK)
			{
				return form.GetSelectedIds().Select(system => manager.GetSystem(system.Key)).ToArray();
			}

			return null;
		}

		/// <summary>
		/// Returns picked system ids, taken from Value because raw entries carry Guid.Empty; null
		/// on cancel.
		/// </summary>
		public static int[] SelectSupportedSystem(Manager manager)
		{
			var form = SystemListDialog.Instance(manager);
			form.PrepareWindow(Properties.Resources.SystemListDialog_SelectSupportedSystem_SelectOneOrMoreSupportedSystems);
			form.Type = ListType.RawSystems;
			form.BuildSystemList();
			if (form.ShowDialog() == DialogResult.OK)
			{
				return form.GetSelectedIds().Select(system => system.Value).ToArray();
			}

			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls: ScrollbarSystems linked to PanelSystemInner, and a bottom bar with
		/// OK, Cancel and the category checkbox, which starts checked and triggers a rebuild when
		/// changed.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SystemListDialog));
			this.PanelGlobalContainer = new Panel();
			this.PanelSystemsOuter = new Panel();
			this.PanelSystemInner = new MaterialPanel();
			this.ScrollbarSystems = new MaterialVerticalScrollbar();
			this.PanelBottomBar = new Panel();
			this.ButtonOk = new MaterialFlatButton();
			this.ButtonCancel = new MaterialFlatButton();
			this.CheckBoxShowCategories = new MaterialCheckBox();
			this.PanelGlobalContainer.SuspendLayout();
			this.PanelSystemsOuter.SuspendLayout();
			this.PanelBottomBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanelGlobalContainer
			// 
			resources.ApplyResources(this.PanelGlobalContainer, "PanelGlobalContainer");
			this.PanelGlobalContainer.BackColor = Color.Transparent;
			this.PanelGlobalContainer.Controls.Add(this.PanelSystemsOuter);
			this.PanelGlobalContainer.Controls.Add(this.ScrollbarSystems);
			this.PanelGlobalContainer.Name = "PanelGlobalContainer";
			// 
			// PanelSystemsOuter
			// 
			this.PanelSystemsOuter.BackColor = Color.Transparent;
			this.PanelSystemsOuter.Controls.Add(this.PanelSystemInner);
			resources.ApplyResources(this.PanelSystemsOuter, "PanelSystemsOuter");
			this.PanelSystemsOuter.Name = "PanelSystemsOuter";
			// 
			// PanelSystemInner
			// 
			resources.ApplyResources(this.PanelSystemInner, "PanelSystemInner");
			this.PanelSystemInner.BackColor = Color.Transparent;
			this.PanelSystemInner.Depth = 0;
			this.PanelSystemInner.FadeTo = AnchorStyles.Top | AnchorStyles.Bottom;
			this.PanelSystemInner.FadeWidth = 4;
			this.PanelSystemInner.MouseState = MouseState.HOVER;
			this.PanelSystemInner.Name = "PanelSystemInner";
			// 
			// ScrollbarSystems
			// 
			this.ScrollbarSystems.Depth = 0;
			resources.ApplyResources(this.ScrollbarSystems, "ScrollbarSystems");
			this.ScrollbarSystems.LinkedPanel = this.PanelSystemInner;
			this.ScrollbarSystems.MouseState = MouseState.HOVER;
			this.ScrollbarSystems.Name = "ScrollbarSystems";
			// 
			// PanelBottomBar
			// 
			this.PanelBottomBar.Controls.Add(this.ButtonOk);
			this.PanelBottomBar.Controls.Add(this.ButtonCancel);
			this.PanelBottomBar.Controls.Add(this.CheckBoxShowCategories);
			resources.ApplyResources(this.PanelBottomBar, "PanelBottomBar");
			this.PanelBottomBar.Name = "PanelBottomBar";
			// 
			// ButtonOk
			// 
			resources.ApplyResources(this.ButtonOk, "ButtonOk");
			this.ButtonOk.Depth = 0;
			this.ButtonOk.Icon = null;
			this.ButtonOk.MouseState = MouseState.HOVER;
			this.ButtonOk.Name = "ButtonOk";
			this.ButtonOk.Primary = false;
			this.ButtonOk.UseVisualStyleBackColor = true;
			// 
			// ButtonCancel
			// 
			resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
			this.ButtonCancel.Depth = 0;
			this.ButtonCancel.DialogResult = DialogResult.Cancel;
			this.ButtonCancel.Icon = null;
			this.ButtonCancel.MouseState = MouseState.HOVER;
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Primary = false;
			this.ButtonCancel.UseVisualStyleBackColor = true;
			// 
			// CheckBoxShowCategories
			// 
			resources.ApplyResources(this.CheckBoxShowCategories, "CheckBoxShowCategories");
			this.CheckBoxShowCategories.Checked = true;
			this.CheckBoxShowCategories.CheckState = CheckState.Checked;
			this.CheckBoxShowCategories.Depth = 0;
			this.CheckBoxShowCategories.MouseLocation = new Point(-1, -1);
			this.CheckBoxShowCategories.MouseState = MouseState.HOVER;
			this.CheckBoxShowCategories.Name = "CheckBoxShowCategories";
			this.CheckBoxShowCategories.Ripple = true;
			this.CheckBoxShowCategories.UseVisualStyleBackColor = true;
			this.CheckBoxShowCategories.CheckedChanged += new EventHandler(this.CheckBoxShowCategories_CheckedChanged);
			// 
			// SystemListDialog
			// 
			this.AcceptButton = this.ButtonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			this.Controls.Add(this.PanelGlobalContainer);
			this.Controls.Add(this.PanelBottomBar);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SystemListDialog";
			this.ShowInTaskbar = false;
			this.Sizable = false;
			this.TopMost = true;
			this.PanelGlobalContainer.ResumeLayout(false);
			this.PanelSystemsOuter.ResumeLayout(false);
			this.PanelBottomBar.ResumeLayout(false);
			this.PanelBottomBar.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
