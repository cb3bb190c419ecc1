// Stand-in for the maker's framework (LK), which this repository does not hold: its window base.
using System.Windows;

namespace LK.Windows
{
    public class LKWindow : Window
    {
    }
}
