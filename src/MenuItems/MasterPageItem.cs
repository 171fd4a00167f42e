/*
 * MasterPageItem is a side-menu entry. It holds a capitalised title, an icon name chosen from the
 * selection state and the game's menu colour, toolbar items, and a factory for the page it opens.
 * Changing IsSelected also notifies Icon so that bound views refresh the picture.
 */
using Plugin.Settings;
using ResultatsLotoApp.Helpers;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace ResultatsLotoApp.MenuItems
{
    public class MasterPageItem : ObservableObject
    {

        public int Id { get; set; }
        private string _Title;
        public string Title
        {
            get { return this._Title; }
            set
            {
                if (value == null)
                {
                    this._Title = null;
                    return;
                }
                // Only the first letter is upper-cased, e.g. "résultats" becomes "Résultats". A
                // one-character title is fully upper-cased.
                if (value.Length > 1)
                    this._Title = char.ToUpper(value[0]) + value.Substring(1);
                else
                    this._Title = value.ToUpper();
            }
        }
        public string Name { get; set; }

        public string _Icon { get; set; }
        /// <summary>
        /// _Icon is a format string: {0} becomes "_white" only when the item is selected and
        /// ColorSelectedItemMenu is "white", otherwise "_black". For example, "menu{0}.png" becomes
        /// "menu_white.png".
        /// </summary>
        public string Icon { get { return string.Format(_Icon, IsSelected && GameRules.GetRules().ColorSelectedItemMenu == "white" ? "_white" : "_black"); } set { _Icon = value; OnPropertyChanged("Icon"); } }
        public bool IsNotSingleton { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            // Icon is derived from IsSelected, so it is notified as well.
            set { _isSelected = value; OnPropertyChanged("IsSelected"); OnPropertyChanged("Icon"); }
        }

        public List<ToolbarItem> ToolbarItems { get; set; }

        public Func<ContentPage> PageFactory { get; set; }

        public MasterPageItem()
        {
            this.ToolbarItems = new List<ToolbarItem>();
        }
    }
}
