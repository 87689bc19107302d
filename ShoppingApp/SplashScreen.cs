/*
 * Wraps one shared splash form behind static calls, so startup code can show it, update its status
 * text and hide it without holding a reference.
 */
using System.Windows.Forms;

namespace ShoppingApp
{
    public class SplashScreen
    {
        public static void Show()
        {            
            splash_screen.Show();
            splash_screen.Refresh();
        }

        public static void SetStatus(string status)
        {
            splash_screen.SetStatus(status);
        }

        public static void Hide()
        {
            splash_screen.Hide();
        }

        static frmSplashScreen splash_screen = new frmSplashScreen();
    }
}
