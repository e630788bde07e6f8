/*
 * Code-behind for the pairing window; it only loads its XAML.
 */
using System.Windows;

namespace PulseDeckClient.Views;

public partial class PairingWindow : Window
{
    public PairingWindow() => InitializeComponent();
}
