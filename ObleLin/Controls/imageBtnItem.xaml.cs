/*
 * A menu item with an avatar and text whose colours come from its own dependency properties.
 * Multi-bindings feed AvatarName, IsActive and MenuItemType through converters. Mouse enter and
 * leave toggle IsActive, so hovering restyles the item. A click on the cover element raises the
 * parameterless ImageBtnClick event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ObleLin.Controls
{
    /// <summary>
    /// imageBtnItem.xaml 的交互逻辑
    /// </summary>
    public partial class imageBtnItem : UserControl
    {
        public imageBtnItem()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the named elements avatar and
            // menuText it binds to exist only once the XAML is loaded.
            InitBinding();
        }

        /// <summary>
        /// Every binding uses this control as its Source, so changes to these dependency properties
        /// reach the converters immediately.
        /// </summary>
        void InitBinding()
        {
            //头像
            MultiBinding headPic = new MultiBinding();

            Binding headBinding1 = new Binding("AvatarName")
            {
                Source = this,
                
            };
            Binding headBinding2 = new Binding("IsActive")
            {
                Source = this,

            };
            // The avatar converter receives values in the order (AvatarName, IsActive), and the
            // converter relies on that order.
            headPic.Bindings.Add(headBinding1);
            headPic.Bindings.Add(headBinding2);
            headPic.Converter = new Converters.MenuItemAvatarConverter();

            avatar.SetBinding(Border.BackgroundProperty, headPic);

            //字体颜色
            MultiBinding MenuTextColor = new MultiBinding();

            Binding menuBinding1 = new Binding("MenuItemType")
            {
                Source = this,
                Mode = BindingMode.OneWay
            };
            Binding menuBinding2 = new Binding("IsActive")
            {
                Source = this,
                Mode = BindingMode.OneWay
            };

            // The text, background and border converters all receive (IsActive, MenuItemType), in
            // the opposite order from the Binding declarations. Swapping the Add calls would hand
            // the converters the wrong values.
            MenuTextColor.Bindings.Add(menuBinding2);
            MenuTextColor.Bindings.Add(menuBinding1);
            MenuTextColor.Converter = new Converters.MenuItemForeColorConverter();
            menuText.SetBinding(TextBlock.ForegroundProperty, MenuTextColor);

            MultiBinding bgBrushBinding = new MultiBinding();
            bgBrushBinding.Bindings.Add(menuBinding2);
            bgBrushBinding.Bindings.Add(menuBinding1);
            bgBrushBinding.Converter= new Converters.MenuItemBgColorConverter();
            this.SetBinding(Control.BackgroundProperty, bgBrushBinding);

            MultiBinding borderBrushBinding = new MultiBinding();
            borderBrushBinding.Bindings.Add(menuBinding2);
            borderBrushBinding.Bindings.Add(menuBinding1);
            borderBrushBinding.Converter = new Converters.MenuItemBorderColorConverter();
            this.SetBinding(Control.BorderBrushProperty, borderBrushBinding);
        }


        public string MenuText
        {
            get { return (string)GetValue(MenuTextProperty); }
            set { SetValue(MenuTextProperty, value); }
        }
        public static readonly DependencyProperty MenuTextProperty =
            DependencyProperty.Register("MenuText", typeof(string), typeof(imageBtnItem), new PropertyMetadata(""));

        public string AvatarName
        {
            get { return (string)GetValue(AvatarNameProperty); }
            set { SetValue(AvatarNameProperty, value); }
        }
        public static readonly DependencyProperty AvatarNameProperty =
            DependencyProperty.Register("AvatarName", typeof(string), typeof(imageBtnItem), new PropertyMetadata(""));

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(imageBtnItem), new PropertyMetadata(false));

        public event Action ImageBtnClick;
        /// <summary>
        /// With no subscribers the event is null, so the check lets a click pass without error.
        /// </summary>
        private void cover_Click(object sender, RoutedEventArgs e)
        {
            if(ImageBtnClick!=null)
            {
                ImageBtnClick();
            }
        }

        public ObleLin.MenuItemType MenuItemType
        {
            get { return (ObleLin.MenuItemType)GetValue(MenuItemTypeProperty); }
            set { SetValue(MenuItemTypeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for MenuItemType.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MenuItemTypeProperty =
            DependencyProperty.Register("MenuItemType", typeof(ObleLin.MenuItemType), typeof(imageBtnItem), new PropertyMetadata(MenuItemType.FirstLevel));

        private void userControl_MouseEnter(object sender, MouseEventArgs e)
        {
            IsActive = true;
        }

        private void userControl_MouseLeave(object sender, MouseEventArgs e)
        {
            IsActive = false;
        }
    }
}
