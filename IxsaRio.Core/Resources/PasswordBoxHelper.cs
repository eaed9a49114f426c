/*
 * Lets a PasswordBox take part in data binding, which its plain CLR Password property does not
 * support, by mirroring that property into an attached Password property. Setting Attach to true
 * subscribes to PasswordChanged, so typing copies the text into the attached property. A change to
 * the attached property from a binding is written back into the box. The private IsUpdating flag
 * marks the first direction so the second does not echo the value back; WaterText is only stored
 * here.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxsaRio.Core.Resources
{
    public class PasswordBoxHelper
    {

        /// <summary>
        /// Defaults to an empty string. WPF calls the change callback only when the value actually
        /// changes, so an initial value of "" leaves the box untouched.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached("Password", typeof(string), typeof(PasswordBoxHelper),
                new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));


        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(bool), typeof(PasswordBoxHelper),
                new PropertyMetadata(false, Attach));

        public static readonly DependencyProperty WaterTextProperty =
            DependencyProperty.RegisterAttached("WaterText", typeof(string), typeof(PasswordBoxHelper));
        /// <summary>
        /// Private, and set true only during the copy in PasswordChanged.
        /// </summary>
        private static readonly DependencyProperty IsUpdatingProperty =
            DependencyProperty.RegisterAttached("IsUpdating", typeof(bool), typeof(PasswordBoxHelper));


        public static void SetAttach(DependencyObject dp, bool value)
        {
            dp.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject dp)
        {
            return (bool)dp.GetValue(AttachProperty);
        }

        public static string GetPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(PasswordProperty);
        }


        public static void SetPassword(DependencyObject dp, string value)
        {
            dp.SetValue(PasswordProperty, value);
        }


        private static bool GetIsUpdating(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsUpdatingProperty);
        }

        private static void SetIsUpdating(DependencyObject dp, bool value)
        {
            dp.SetValue(IsUpdatingProperty, value);
        }

        public static string GetWaterText(DependencyObject dp)
        {
            return (string)dp.GetValue(WaterTextProperty);
        }

        public static void SetWaterText(DependencyObject dp, string value)
        {
            dp.SetValue(WaterTextProperty, value);
        }

        private static void OnPasswordPropertyChanged(DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            // The sender is assumed to be a PasswordBox; on any other element the cast gives null
            // and the next line throws.
            var passwordBox = sender as PasswordBox;
            // The handler is removed before Password is written so the write does not raise
            // PasswordChanged back into this helper, and the remove-then-add pair keeps it from
            // being subscribed twice. The handler is added again afterwards whether or not Attach
            // is set.
            passwordBox.PasswordChanged -= PasswordChanged;

            // When the change came from typing, the box already holds this value, so the
            // write-back is skipped.
            if (!GetIsUpdating(passwordBox))
            {
                passwordBox.Password = (string)e.NewValue;
            }

            passwordBox.PasswordChanged += PasswordChanged;
        }


        private static void Attach(DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is PasswordBox passwordBox))
                return;

            // Turning Attach off removes the handler and turning it on adds it. Setting the same
            // value twice adds no duplicate, because WPF raises this callback only on a real
            // change.
            if ((bool)e.OldValue)
            {
                passwordBox.PasswordChanged -= PasswordChanged;
            }

            if ((bool)e.NewValue)
            {
                passwordBox.PasswordChanged += PasswordChanged;
            }
        }

        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            // Example: the user types "a"; IsUpdating becomes true, the attached Password becomes
            // "a", its callback skips the write-back, and then the flag is cleared.
            SetIsUpdating(passwordBox, true);
            SetPassword(passwordBox, passwordBox.Password);
            SetIsUpdating(passwordBox, false);
        }
    }
}
