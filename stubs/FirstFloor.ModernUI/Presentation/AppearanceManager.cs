// Stand-in for the outside library FirstFloor.ModernUI, written from the callers in this program.
// MainWindow sets AppearanceManager.Current.AccentColor at start; the colour becomes the
// application's "Accent" brush, which the markup reads with {DynamicResource Accent}.
using System.Windows;
using System.Windows.Media;

namespace FirstFloor.ModernUI.Presentation
{
    public class AppearanceManager
    {
        private static readonly AppearanceManager current = new AppearanceManager();
        // The colour of the Accent brush in Assets/ModernUI.xaml.
        private Color accentColor = Color.FromRgb(0x1B, 0xA1, 0xE2);

        public static AppearanceManager Current
        {
            get { return current; }
        }

        public Color AccentColor
        {
            get { return accentColor; }
            set
            {
                accentColor = value;
                if (Application.Current != null)
                {
                    Application.Current.Resources["Accent"] = new SolidColorBrush(value);
                }
            }
        }
    }
}
