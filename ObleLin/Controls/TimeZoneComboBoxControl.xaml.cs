/*
 * Constructs a user control that has no code of its own beyond logging a debug message before
 * loading its XAML.
 */
using System.Windows.Controls;

namespace ObleLin.Controls
{
    /// <summary>
    /// TimeZoneComboBoxControl.xaml 的交互逻辑
    /// </summary>
    public partial class TimeZoneComboBoxControl : UserControl
    {
        public TimeZoneComboBoxControl()
        {
            BizDebugger.Instance.Debug("Start init TimeZoneComboBoxControl");
            InitializeComponent();
        }
    }
}
