/*
 * Drives the wizard, the main window and the system list dialog through their private fields and
 * handlers, which are reached by reflection. Each test then checks the controls and also a newly
 * constructed Manager, whose configuration is expected to hold what the window saved. The
 * constructor and Dispose both delete the settings file, so each test starts without saved
 * settings and leaves none behind. The helpers depend on private member names, so renaming any of
 * those members makes the lookup fail only when the tests run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JaltevanLibrary2.Configuration;
using JaltevanLibrary2.Configuration.System;
using MaterialSkin.Controls;
using VelneVex.UI.Windows;
using VelneVex.UI.WizardInterfaces;
using Xunit;

namespace VelneVex.Tests
{
    /// <summary>
    /// The wizard and the main window built as Program.Main builds them, against the stand-in server;
    /// a click or an edit is raised through the handler or the control it is connected to, and the
    /// settings file is read back as the next start reads it.
    /// </summary>
    public class WindowTests : IClassFixture<GameDataServerFixture>, IDisposable
    {
        static readonly string _SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jaltevan.config.mono.json");

        public WindowTests(GameDataServerFixture server)
        {
            // xUnit builds a new instance for each test, so this runs before every test;
            // File.Delete does not throw when the file is absent.
            File.Delete(_SettingsFile);
        }

        public void Dispose()
        {
            File.Delete(_SettingsFile);
        }

        /// <summary>
        /// Ignores progress and turns a critical error into an exception, so a failed resource
        /// download fails the test instead of passing silently.
        /// </summary>
        sealed class Downloads : IResourceDownloadProgress
        {
            public void DownloadProgress(int percent) { }
            public void CriticalError(string msg) => throw new InvalidOperationException(msg);
        }

        /// <summary>
        /// GetField returns null for an unknown name, so the following GetValue throws; a field of
        /// another type fails the cast.
        /// </summary>
        static T Member<T>(object window, string name) => (T)window.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);

        /// <summary>
        /// Passes a null sender and EventArgs.Empty to match an (object, EventArgs) handler. An
        /// exception inside the handler arrives wrapped in TargetInvocationException.
        /// </summary>
        static void Click(object window, string handler) =>
            window.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { null, EventArgs.Empty });

        [Fact]
        public void WizardAccountTestKeepsTheThreadCountItShows()
        {
            var manager = new Manager();
            using (var wizard = new WizardWindow(manager, false))
            {
                Member<Control>(wizard, "EditLogin").Text = "player";
                Member<Control>(wizard, "EditPassword").Text = "secret";
                Click(wizard, "ButtonTestAccount_Click");
                // The label and the saved account must both show the same thread count of 4 after
                // a successful test.
                Assert.Equal(string.Format(Properties.Resources.WizardWindow_ButtonTestAccount_Click_0ThreadSEnabled, 4), Member<Control>(wizard, "ButtonTestAccount").Text);
                Assert.Equal(4, new Manager().Configuration.ScreenScraperAccount.Threads);

                Member<Control>(wizard, "EditPassword").Text = "wrong";
                Click(wizard, "ButtonTestAccount_Click");
                Assert.Equal(Properties.Resources.MainWindow_ButtonTestAccount_Click_AuthenticationFailedRN1ThreadDefault, Member<Control>(wizard, "ButtonTestAccount").Text);
                // After a failed login, the saved thread count drops to 0 rather than keeping the
                // earlier 4.
                Assert.Equal(0, new Manager().Configuration.ScreenScraperAccount.Threads);
            }
        }

        [Fact]
        public void MediaTabResizeAndOrderReachTheSettingsAtOnce()
        {
            var manager = new Manager();
            manager.DownloadResources(new Downloads());
            manager.Configuration.FrontEnd.Type = FrontEnd.FrontEndType.Recalbox;
            manager.Configuration.AllSystems.Medias.Add(new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Screenshot, OutputFolder = "media/images" });
            manager.Configuration.AllSystems.Medias.Add(new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Wheel, OutputFolder = "media/wheels" });
            manager.Configuration.AllSystems.Medias.Add(new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Box2D, OutputFolder = "media/box2d" });
            // Saving here gives both the window and each later Manager the same starting media
            // list and system.
            manager.Configuration.Systems.Add(manager.CreateNewSystem(1, Path.GetTempPath()));
            manager.SaveConfiguration();
            using (var window = new MainWindow(manager))
            {
                // Showing the window and pumping messages lets its startup handlers run before any
                // edit. The assertions expect the first media (Screenshot) to be the selected one.
                window.Show();
                Application.DoEvents();

                Member<Control>(window, "EditResizeWidth").Text = "320";
                var saved = new Manager().Configuration.AllSystems.Medias;
                Assert.Equal(320, saved[0].ResizeWidthValue);
                // An empty width is not written over the saved value, so 320 remains.
                Member<Control>(window, "EditResizeWidth").Text = "";
                Assert.Equal(320, new Manager().Configuration.AllSystems.Medias[0].ResizeWidthValue);

                // Moving the selected Screenshot right swaps it with Wheel: Screenshot, Wheel,
                // Box2D becomes Wheel, Screenshot, Box2D.
                Click(window, "ButtonMediaMoveRight_Click");
                saved = new Manager().Configuration.AllSystems.Medias;
                Assert.Equal(new[] { Media.ImageType.Wheel, Media.ImageType.Screenshot, Media.ImageType.Box2D }, saved.Select(m => m.Image).ToArray());

                // The media that took the deleted one's place is selected.
                Click(window, "ButtonDeleteMedia_Click");
                // Deleting Screenshot at index 1 moves Box2D into that index, and Box2D is then
                // the selection.
                var selected = (Media)window.GetType().GetMethod("GetSelectedMedia", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, null);
                Assert.Equal(Media.ImageType.Box2D, selected.Image);
                window.Close();
            }
        }

        [Fact]
        public void MediaPickerListsSystemsOfOneTypeOnceAndAsksAgainAfterARebuild()
        {
            var manager = new Manager();
            manager.DownloadResources(new Downloads());
            manager.Configuration.AllSystems.Medias.Add(new Media { Type = Media.MediaType.Image, Image = Media.ImageType.Screenshot, OutputFolder = "media/images" });
            // Both systems use id 1 with different folders, so the dialog sees one type twice.
            manager.Configuration.Systems.Add(manager.CreateNewSystem(1, Path.Combine(Path.GetTempPath(), "megadrive")));
            manager.Configuration.Systems.Add(manager.CreateNewSystem(1, Path.Combine(Path.GetTempPath(), "genesis")));
            var dialog = SystemListDialog.Instance(manager);
            var type = dialog.GetType().GetField("Type", BindingFlags.Instance | BindingFlags.NonPublic);
            dialog.GetType().GetMethod("PrepareWindow", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { "Copy" });
            // Type is set after PrepareWindow and before BuildSystemList, so the build lists
            // configured systems with media.
            type.SetValue(dialog, Enum.Parse(type.FieldType, "ConfiguredSystemsWidthMedia"));
            dialog.GetType().GetMethod("BuildSystemList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, null);

            var buttons = Buttons(dialog).ToList();
            // The Tag's Value holds the system id; exactly one button stands for id 1 although two
            // systems share it.
            Assert.Single(buttons, button => ((KeyValuePair<Guid, int>)button.Tag).Value == 1);
            // Pushed is set directly, and the click handler then recomputes whether OK is enabled.
            buttons[0].Pushed = true;
            Click(dialog, "ButtonSystemClick");
            Assert.True(Member<Control>(dialog, "ButtonOk").Enabled);
            // Showing or hiding the categories builds new, unpushed buttons.
            var categories = Member<CheckBox>(dialog, "CheckBoxShowCategories");
            categories.Checked = !categories.Checked;
            Assert.False(Member<Control>(dialog, "ButtonOk").Enabled);
        }

        /// <summary>
        /// Searches the whole control tree depth first, because the buttons sit inside nested
        /// containers rather than on the dialog itself.
        /// </summary>
        static IEnumerable<MaterialFlatFlipFlopButton> Buttons(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(control => control is MaterialFlatFlipFlopButton button ? new[] { button } : Buttons(control));
    }
}
