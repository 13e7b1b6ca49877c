/*
 * Keeps one static pool of translucent brushes for voltage-link groups, separate from the
 * temperature pool: UseColor takes a brush out, ReturnToList puts one back, and GetAvailableColors
 * lists what is left. Brushes are matched by ToString text, so Opacity plays no part in matching.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System;
using System.Collections.ObjectModel;

namespace UHPC_Control.Controls
{
    public static class LinkedVoltageColorStack
    {
        /// <summary>
        /// Starts with 12 brushes, each at 20% opacity.
        /// </summary>
        private static List<Brush> availableColors = new List<Brush>
            {
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0)) {Opacity = .2},
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 255, 0)) {Opacity = .2},
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 255)) {Opacity = .2},
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 150, 150, 0)) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 150, 150)) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 150, 0, 150)) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.AliceBlue.Color) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.Cyan.Color) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.ForestGreen.Color) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.Firebrick.Color) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.MediumPurple.Color) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.Navy.Color) {Opacity = .2 }
            };

        /// <summary>
        /// The returned collection is new, but it holds the pool's own brush objects.
        /// </summary>
        public static ObservableCollection<Brush> GetAvailableColors()
        {
            List<Brush> copy = availableColors;
            ObservableCollection<Brush> toReturn = new ObservableCollection<Brush>();

            foreach (Brush b in copy)
            {
                toReturn.Add(b);
            }

            return toReturn;
        }

        public static void ReturnToList(Brush brush)
        {
            // The transparent white default "#00FFFFFF" is also kept out of the pool.
            if (!DoesListAlreadyContainBrush(brush) && brush.ToString() != "#00FFFFFF") // check to see if brush has already been returned to list
            {
                // Writes the returned color's hex text to the console.
                Console.WriteLine(brush.ToString());
                availableColors.Add(brush);
            }
        }

        public static bool DoesListAlreadyContainBrush(Brush brush)
        {
            foreach (Brush b in availableColors)
            {
                if (AreBrushesEqual(b, brush))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool AreBrushesEqual(Brush a, Brush b)
        {
            // Compares color text only, so "#FFFF0000" at any opacity equals "#FFFF0000".
            if (a.ToString() == b.ToString())
            {
                return true;
            }
            return false;
        }

        public static void UseColor(Brush brush)
        {
            // Removes the first match and returns at once, so shifting indexes after Remove never
            // cause an entry to be skipped.
            for (int i = 0; i < availableColors.Count; i++)
            {
                if (AreBrushesEqual(brush, availableColors[i]))
                {
                    availableColors.Remove(availableColors[i]);
                    return;
                }
            }
        }


    }
}
