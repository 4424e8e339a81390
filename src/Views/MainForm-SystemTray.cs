using System;
using System.Windows.Forms;

namespace Galrivik.VPN.UI.Views
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The raw English message is used as the key passed to GetTranslatedText.
        /// </summary>
        private const String ERROR_MESSAGE = "Something went wrong please start the application manually.";

        private void InitializeContextMenu()
        {
            // Menu item captions are translated once, when the menu is built. They do not follow
            // later language changes.
            this.contextMenuTray = new ContextMenu();

            // add items to ShowOnTopMenu
            contextMenuTray.MenuItems.Add(Localization.Language.GetTranslatedText("Open"), SystemTray_OpenAppMenuItemClick);
            contextMenuTray.MenuItems.Add(Localization.Language.GetTranslatedText("Exit"), SystemTray_ExitMenuItemClick);
            notifyIconSystray.ContextMenu = contextMenuTray;
            notifyIconSystray.DoubleClick += notifyIconSystray_DoubleClick;

        }

        /// <summary>
        /// Closing the form is the only exit path from the tray menu.
        /// </summary>
        private void SystemTray_ExitMenuItemClick(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reopens the app by closing this instance and starting the same executable again. A menu
        /// click passes a MenuItem as sender. Double-click and openApplicationAndRunAgain pass
        /// null, so only those paths save the window state.
        /// </summary>
        private void SystemTray_OpenAppMenuItemClick(object sender, System.EventArgs e)
        {
            //do not reset the state when the system tray double click event is fired 2 times 
            bool openfromTray = (sender is MenuItem);

            // Only a signed-in user opening from a non-menu path saves the current WindowState.
            if (isSignedIn == true && openfromTray == false)
                savedState = this.WindowState;

            // The cleanup must run before Close and before the new process starts, so the new
            // instance does not compete with resources this one still holds.
            terminationCleanup();
            this.Close();
            //run the executable again after disposing every used object.
            //This happens if the application is running in the background and the user clicks on the systray icon.
            System.Diagnostics.Process.Start(System.Reflection.Assembly.GetExecutingAssembly().Location);

        }

        /// <summary>
        /// Skipped when the process is not interactive, for example when run as a service. It
        /// refuses while connected, because restarting would drop the live connection, and shows an
        /// error instead.
        /// </summary>
        public void openApplicationAndRunAgain()
        {
            //Ensure that this is not run from the services
            if (Environment.UserInteractive)
            {
                if (isConnected)
                {
                    MessageBox.Show(Localization.Language.GetTranslatedText(ERROR_MESSAGE), Localization.Language.GetTranslatedText("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // Setting this flag before the restart path mirrors the tray double-click
                    // handler.
                    shouldRunService = true;
                    SystemTray_OpenAppMenuItemClick(null, null);
                }
            }
        }

        /// <summary>
        /// Double-click goes through the same restart path as the Open menu item. Passing a null
        /// sender makes it count as a non-menu open.
        /// </summary>
        private void notifyIconSystray_DoubleClick(object Sender, EventArgs e)
        {
            shouldRunService = true;
            SystemTray_OpenAppMenuItemClick(null, null);
        }
    }
}
