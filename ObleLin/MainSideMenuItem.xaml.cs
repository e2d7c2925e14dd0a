/*
 * Draws one menu entry whose look follows its dependency properties. Multi-bindings feed
 * AvatarName and IsActive into the avatar background, and feed IsActive and MenuItemType into the
 * text foreground and the control's own background, each through a converter. The inner cover
 * button gets the control as its Tag, so the parent menu's click handler can find the entry. The
 * parent menu toggles IsActive to restyle it, and reads ParentMenuLevelIndex and AccountType to
 * show or hide it.
 */
using ObleLin.Converters;
using ObleLin.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ObleLin
{
    /// <summary>
    /// MainSideMenuItem.xaml 的交互逻辑
    /// </summary>
    public partial class MainSideMenuItem : UserControl
    {

        /// <summary>
        /// Defaults are empty strings, inactive, FirstLevel and parent level 0.
        /// </summary>
        public static readonly DependencyProperty MenuTextProperty = DependencyProperty.Register("MenuText", typeof(string), typeof(MainSideMenuItem), new PropertyMetadata(""));
        public static readonly DependencyProperty TitleTextProperty = DependencyProperty.Register("TitleText", typeof(string), typeof(MainSideMenuItem), new PropertyMetadata(""));
        public static readonly DependencyProperty AvatarNameProperty = DependencyProperty.Register("AvatarName", typeof(string), typeof(MainSideMenuItem), new PropertyMetadata(""));
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(MainSideMenuItem), new PropertyMetadata(false));
        public static readonly DependencyProperty MenuItemTypeProperty = DependencyProperty.Register("MenuItemType", typeof(MenuItemType), typeof(MainSideMenuItem), new PropertyMetadata(MenuItemType.FirstLevel));
        public static readonly DependencyProperty ParentMenuLevelIndexProperty = DependencyProperty.Register("ParentMenuLevelIndex", typeof(int), typeof(MainSideMenuItem), new PropertyMetadata(0));
        /// <summary>
        /// Defaults to Both, which makes an entry visible for any account type in the parent menu's
        /// filter.
        /// </summary>
        public static readonly DependencyProperty AccountTypeProperty = DependencyProperty.Register("AccountType", typeof(AccountType), typeof(MainWindow), new PropertyMetadata(AccountType.Both));

        public MainSideMenuItem()
        {
            BizDebugger.Instance.Debug("Start init MainSideMenuItem");
            InitializeComponent();
            InitBinding();
            // Must run after InitializeComponent, which creates cover; the parent menu reads this
            // Tag on click.
            cover.Tag = this;
        }
        private void InitBinding()
        {
            // Every binding uses this control as its Source, so it follows these properties
            // regardless of DataContext.
            MultiBinding mb = new MultiBinding();
            Binding avatarNameBinding = new Binding("AvatarName")
            {
                Source = this
            };
            Binding isActiveBinding = new Binding("IsActive")
            {
                Source = this
            };
            mb.Bindings.Add(avatarNameBinding);
            mb.Bindings.Add(isActiveBinding);
            // The converter receives values in the order they were added: AvatarName, then
            // IsActive.
            mb.Converter = new MenuItemAvatarConverter();
            avatar.SetBinding(Border.BackgroundProperty, mb);

            MultiBinding mb1 = new MultiBinding();
            Binding menuItemTypeBinding = new Binding("MenuItemType")
            {
                Source = this,
                Mode = BindingMode.OneWay
            };
            Binding isActiveBinding1 = new Binding("IsActive")
            {
                Source = this,
                Mode = BindingMode.OneWay
            };
            // Here the order is IsActive, then MenuItemType.
            mb1.Bindings.Add(isActiveBinding1);
            mb1.Bindings.Add(menuItemTypeBinding);
            mb1.Converter = new MainMenuItemForeColorConverter();
            menuText.SetBinding(TextBlock.ForegroundProperty, mb1);

            MultiBinding mb2 = new MultiBinding();
            // Reuses the same two bindings in the same order, this time for the background.
            mb2.Bindings.Add(isActiveBinding1);
            mb2.Bindings.Add(menuItemTypeBinding);
            mb2.Converter = new MainMenuItemBgColorConverter();
            // Binds the inherited Background, so the whole control's fill follows the active state
            // and the item type.
            this.SetBinding(MainSideMenuItem.BackgroundProperty, mb2);
        }
        public string MenuText
        {
            get { return (string)GetValue(MenuTextProperty); }
            set { SetValue(MenuTextProperty, value); }
        }
        public string TitleText
        {
            get { return (string)GetValue(TitleTextProperty); }
            set { SetValue(TitleTextProperty, value); }
        }

        public string AvatarName
        {
            get { return (string)GetValue(AvatarNameProperty); }
            set { SetValue(AvatarNameProperty, value); }
        }
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        private void cover_Click(object sender, RoutedEventArgs e)
        {
        }

        public MenuItemType MenuItemType
        {
            get { return (MenuItemType)GetValue(MenuItemTypeProperty); }
            set { SetValue(MenuItemTypeProperty, value); }
        }
        public int ParentMenuLevelIndex
        {
            get { return (int)GetValue(ParentMenuLevelIndexProperty); }
            set { SetValue(ParentMenuLevelIndexProperty, value); }
        }
        public AccountType AccountType
        {
            get { return (AccountType)GetValue(AccountTypeProperty); }
            set { SetValue(AccountTypeProperty, value); }
        }
        public void SetAvatarMargin(double marginValue)
        {
            // Only the top margin changes; left, right and bottom keep their current values.
            menuText.Margin = new Thickness(menuText.Margin.Left, marginValue, menuText.Margin.Right, menuText.Margin.Bottom);
        }
    }
}
