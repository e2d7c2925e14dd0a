/*
 * Holds MainSideMenuItem children in a vertical menu strip. Clicks and code set
 * SelectedMenuItemIndex, whose setter activates the matching child, deactivates the rest and
 * raises MenuItemIndexChanged with the old index, the new index and the chosen item's title and
 * name. ParentMenuSelectedItemIndex decides how a child's index is read: by position when it is
 * -1, and by its numeric Tag otherwise. SetParentMenuSelectedItemIndexWithSpecificItemIndex shows
 * only the children of one parent and account type and may select one. SetSelectedMenuIndex
 * activates by position without raising the event.
 */
using ObleLin.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ObleLin
{
    /// <summary>
    /// MainLevelMenuControl.xaml 的交互逻辑
    /// </summary>
    public partial class MainLevelMenuControl : StackPanel
    {
        /// <summary>
        /// Arguments are old index, new index, title text and element name. Setting
        /// ParentMenuSelectedItemIndex through its property raises it with -1, -1 and empty
        /// strings.
        /// </summary>
        public event Action<int, int, string, string> MenuItemIndexChanged;
        private static readonly int MenuCount = 8;


        /// <summary>
        /// No change callback is registered, so the setter logic runs only for assignments through
        /// the CLR property, not for SetValue or bindings.
        /// </summary>
        public static readonly DependencyProperty SelectedMenuItemIndexProperty = DependencyProperty.Register("SelectedMenuItemIndex", typeof(int), typeof(MainLevelMenuControl), new PropertyMetadata(0));
        public static readonly DependencyProperty ParentMenuSelectedItemIndexProperty = DependencyProperty.Register("ParentMenuSelectedItemIndex", typeof(int), typeof(MainLevelMenuControl), new PropertyMetadata(0));


        public MainLevelMenuControl()
        {
            BizDebugger.Instance.Debug("Start init MainLevelMenuControl");
            InitializeComponent();
        }
        private void menuItem_Click(object sender, RoutedEventArgs e)
        {
            // Each item's inner cover button has the item as its Tag, so a click bubbling up from
            // it identifies the item.
            if (e.OriginalSource is Button && (e.OriginalSource as Button).Tag is MainSideMenuItem)
            {
                MainSideMenuItem menuItem = (e.OriginalSource as Button).Tag as MainSideMenuItem;
                // Position in Children is the default, and a numeric Tag on the item overrides it.
                int menuIndex = this.Children.IndexOf(menuItem);
                if (menuItem.Tag != null)
                {
                    int itemIndex = 0;
                    if (int.TryParse(menuItem.Tag.ToString(), out itemIndex))
                        menuIndex = itemIndex;
                }
                // Reclicking the current index does nothing, except for index 2, which re-raises
                // the event on every click.
                if (menuIndex != this.SelectedMenuItemIndex || menuIndex == 2)
                {
                    SelectedMenuItemIndex = menuIndex;
                }
            }
        }
        public void AddMenuItem(MainSideMenuItem menuItem)
        {
            this.Children.Add(menuItem);
        }
        public int SelectedMenuItemIndex
        {
            get { return (int)GetValue(SelectedMenuItemIndexProperty); }
            set
            {
                int oldValue = SelectedMenuItemIndex;
                SetValue(SelectedMenuItemIndexProperty, value);
                MainSideMenuItem item;
                MainSideMenuItem selectedItem = null;
                for (int i = 0; i < this.Children.Count; i++)
                {
                    // Every child must be a MainSideMenuItem; any other element gives null here
                    // and the member access below throws.
                    item = this.Children[i] as MainSideMenuItem;
                    int itemIndex = 0;
                    // With -1, a child is matched by its position. Otherwise it is matched by its
                    // numeric Tag, and a child with no numeric Tag counts as 0.
                    if (ParentMenuSelectedItemIndex == -1)
                        itemIndex = i;
                    else
                    {
                        //One menu is processed by Index, other menu is processed by tag
                        int tmpIndex = 0;
                        if (item.Tag != null && int.TryParse(item.Tag.ToString(), out tmpIndex))
                            itemIndex = tmpIndex;
                    }

                    // When several children match, all become active and the last one is reported.
                    if (itemIndex == value)
                    {
                           item.IsActive = true;
                           selectedItem = item;
                    }
                    else if (item.IsActive)
                    {
                        item.IsActive = false;
                    }
                }
                // If no child matched, the new value is still stored but no event fires.
                if (MenuItemIndexChanged != null)
                {
                    //item title text
                    if (selectedItem != null)
                        MenuItemIndexChanged(oldValue, value, selectedItem.TitleText, selectedItem.Name);
                }
            }
        }

        public int ParentMenuSelectedItemIndex
        {
            get { return (int)GetValue(ParentMenuSelectedItemIndexProperty); }
            set
            {
                SetValue(ParentMenuSelectedItemIndexProperty, value);

                bool isOpsRole = false;
                if (!isOpsRole)
                {
                    // Listeners receive -1, -1 and empty strings instead of a real selection.
                    if (MenuItemIndexChanged != null)
                        MenuItemIndexChanged(-1, -1, "", "");
                }
            }
        }

        public void SetParentMenuSelectedItemIndexWithSpecificItemIndex(int parentIndex, int targetIndex)
        {
            // Stored through SetValue, so the property setter's -1 event is not raised.
            SetValue(ParentMenuSelectedItemIndexProperty, parentIndex);
            MainSideMenuItem item;

            {
                for (int i = 0; i < this.Children.Count; i++)
                {
                    item = this.Children[i] as MainSideMenuItem;

                    // A child shows only if it belongs to parentIndex and its AccountType equals
                    // App.AccountType or is Both. Other children become Hidden, which keeps their
                    // layout space.
                    if (item.ParentMenuLevelIndex == parentIndex && (item.AccountType == App.AccountType || item.AccountType == AccountType.Both) )
                    {
                        item.Visibility = Visibility.Visible;
                        // targetIndex is a position in Children. Selecting through the property
                        // fires the event, and a hidden target is never selected.
                        if (i == targetIndex)
                        {
                            SelectedMenuItemIndex = i;
                        }
                    }
                    else
                    {
                        item.Visibility = Visibility.Hidden;
                    }
                }
            }
            App.TheVCMainWindow.DisplayMenuByRole();
        }
        public void SetSelectedMenuIndex(int index)
        {
            // Stored without the setter's event. Items are matched purely by position, ignoring
            // Tag and ParentMenuSelectedItemIndex.
            SetValue(SelectedMenuItemIndexProperty, index);
            MainSideMenuItem item;

            for (int i = 0; i < this.Children.Count; i++)
            {
                item = this.Children[i] as MainSideMenuItem;

                if (i == index)
                {

                    item.IsActive = true;
                }
                else if (item.IsActive)
                {
                    item.IsActive = false;
                }

            }
        }
    }
}
