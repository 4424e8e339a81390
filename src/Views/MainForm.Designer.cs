namespace Galrivik.VPN.UI.Views
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        struct TABS
        {
            internal const int SIGNIN = 0;
            internal const int SETTINGS = 1;
            internal const int CONNECT = 2;
            internal const int LOCATIONS = 3;
            internal const int WAIT = 4;
            internal const int SIGNUP = 5;
            internal const int ACTIVATE = 6;                
        }

        /// <summary>
        /// The pages of tabControlMain, by the TABS indexes above.
        /// </summary>
        enum TabControlMainPages
        {
            PageSignIn = TABS.SIGNIN,
            PageConnect = TABS.CONNECT,
            PageWaitDialog = TABS.WAIT,
            PageSignup = TABS.SIGNUP,
            PageActivateDialog = TABS.ACTIVATE,
        }

        private void InitializeComponent()
        {
        }
    
        public delegate void PipeMessageDelegate(string NewMessage);

        /// <summary>
        /// Represents the connection state of the form.
        /// </summary>
        enum ConnectTabState
        {
            ConnectRequest,
            Connected,
            Connecting,
            Disconnected,
            DisconectRequest,
            Disconnecting,
            Reconnecting,
            Closing,
        }

        struct Angle
        {
            internal const float Up = 20, Down = 200;
        }
     
        public struct ButtonColors
        {
            public static System.Drawing.Color BUTTON_COLOR
                = System.Drawing.Color.FromArgb(0, 13, 39);
            public static System.Drawing.Color BUTTON_HOVER
                = System.Windows.Forms.ControlPaint.Dark(System.Drawing.Color.FromArgb(0, 13, 39));
            public static System.Drawing.Color BUTTON_EDGE
                = System.Drawing.Color.FromArgb(0, 20, 50);
            public static System.Drawing.Color BUTTON_EDGE_DARK
                = System.Drawing.Color.FromArgb(0, 30, 50);
           public static System.Drawing.Color DISCONNECT
                = System.Drawing.Color.FromArgb(247, 70, 70);
            public static System.Drawing.Color BUTTON_MARGIN
                = System.Drawing.Color.FromArgb(134, 255, 68);
        }

    }
}
