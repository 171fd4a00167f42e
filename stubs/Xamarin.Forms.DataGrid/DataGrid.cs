// Stand-in for the Xamarin.Forms.DataGrid package, written for this project: a vertical
// StackLayout of plain Xamarin.Forms views, built without any renderer:
//   Children[0] header Grid: one Label per column (Text bound to the column's Title);
//   Children[1] RefreshView > ScrollView > StackLayout holding one row Grid per item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;

namespace Xamarin.Forms.DataGrid
{
    /// <summary>
    /// Unlike the package's DataGrid, which shows its rows through a virtualizing list, this stub
    /// creates one Grid for every item on each rebuild, so all rows exist at once.
    /// </summary>
    public class DataGrid : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(DataGrid), null,
                propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(DataGrid), null, BindingMode.TwoWay,
                propertyChanged: OnRowsLookChanged);

        /// <summary>
        /// IsRefreshing is only stored in this stub: nothing ties it to the RefreshView, whereas in
        /// the package it shows and hides the refresh indicator.
        /// </summary>
        public static readonly BindableProperty IsRefreshingProperty =
            BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(DataGrid), false, BindingMode.TwoWay);

        public static readonly BindableProperty PullToRefreshCommandProperty =
            BindableProperty.Create(nameof(PullToRefreshCommand), typeof(ICommand), typeof(DataGrid), null);

        public static readonly BindableProperty RowHeightProperty =
            BindableProperty.Create(nameof(RowHeight), typeof(int), typeof(DataGrid), 40,
                propertyChanged: OnRowsChanged);

        public static readonly BindableProperty HeaderHeightProperty =
            BindableProperty.Create(nameof(HeaderHeight), typeof(int), typeof(DataGrid), 40,
                propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty HeaderBackgroundProperty =
            BindableProperty.Create(nameof(HeaderBackground), typeof(Color), typeof(DataGrid), Color.White,
                propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty HeaderFontSizeProperty =
            BindableProperty.Create(nameof(HeaderFontSize), typeof(double), typeof(DataGrid), 14.0,
                propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty SortingEnabledProperty =
            BindableProperty.Create(nameof(SortingEnabled), typeof(bool), typeof(DataGrid), true,
                propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(DataGrid), Color.Black,
                propertyChanged: OnRowsLookChanged);

        public static readonly BindableProperty ActiveRowColorProperty =
            BindableProperty.Create(nameof(ActiveRowColor), typeof(Color), typeof(DataGrid), Color.FromRgb(0x88, 0x99, 0xAA),
                propertyChanged: OnRowsLookChanged);

        public static readonly BindableProperty RowsBackgroundColorPaletteProperty =
            BindableProperty.Create(nameof(RowsBackgroundColorPalette), typeof(PaletteCollection), typeof(DataGrid), null,
                propertyChanged: OnRowsLookChanged);

        private readonly Grid header;
        private readonly RefreshView refreshView;
        private readonly StackLayout rowsLayout;
        private DataGridColumn sortColumn;
        private bool sortAscending;

        public DataGrid()
        {
            Orientation = StackOrientation.Vertical;
            Spacing = 0;
            Columns = new ObservableCollection<DataGridColumn>();
            Columns.CollectionChanged += OnColumnsChanged;

            header = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            rowsLayout = new StackLayout { Orientation = StackOrientation.Vertical, Spacing = 1, VerticalOptions = LayoutOptions.Start };
            refreshView = new RefreshView
            {
                Content = new ScrollView { Content = rowsLayout },
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            refreshView.PropertyChanged += OnRefreshViewPropertyChanged;
            Children.Add(header);
            Children.Add(refreshView);
            BuildHeader();
            BuildRows();
        }

        /// <summary>Raised on every row tap, even on the already selected row.</summary>
        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;

        public ObservableCollection<DataGridColumn> Columns { get; }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public bool IsRefreshing
        {
            get { return (bool)GetValue(IsRefreshingProperty); }
            set { SetValue(IsRefreshingProperty, value); }
        }

        public ICommand PullToRefreshCommand
        {
            get { return (ICommand)GetValue(PullToRefreshCommandProperty); }
            set { SetValue(PullToRefreshCommandProperty, value); }
        }

        public int RowHeight
        {
            get { return (int)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }

        public int HeaderHeight
        {
            get { return (int)GetValue(HeaderHeightProperty); }
            set { SetValue(HeaderHeightProperty, value); }
        }

        public Color HeaderBackground
        {
            get { return (Color)GetValue(HeaderBackgroundProperty); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }

        public double HeaderFontSize
        {
            get { return (double)GetValue(HeaderFontSizeProperty); }
            set { SetValue(HeaderFontSizeProperty, value); }
        }

        public bool SortingEnabled
        {
            get { return (bool)GetValue(SortingEnabledProperty); }
            set { SetValue(SortingEnabledProperty, value); }
        }

        /// <summary>Shown as the 1-unit lines between rows.</summary>
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public Color ActiveRowColor
        {
            get { return (Color)GetValue(ActiveRowColorProperty); }
            set { SetValue(ActiveRowColorProperty, value); }
        }

        public PaletteCollection RowsBackgroundColorPalette
        {
            get { return (PaletteCollection)GetValue(RowsBackgroundColorPaletteProperty); }
            set { SetValue(RowsBackgroundColorPaletteProperty, value); }
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (DataGrid)bindable;
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= grid.OnItemsCollectionChanged;
            }
            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += grid.OnItemsCollectionChanged;
            }
            grid.OnMainThread(grid.BuildRows);
        }

        private static void OnRowsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (DataGrid)bindable;
            grid.OnMainThread(grid.BuildRows);
        }

        private static void OnRowsLookChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (DataGrid)bindable;
            grid.OnMainThread(grid.ColourRows);
        }

        private static void OnHeaderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (DataGrid)bindable;
            grid.OnMainThread(grid.BuildHeader);
        }

        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnMainThread(BuildRows);
        }

        private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DataGridColumn column in e.NewItems)
                {
                    column.PropertyChanged -= OnColumnPropertyChanged;
                    column.PropertyChanged += OnColumnPropertyChanged;
                }
            }
            OnMainThread(BuildAll);
        }

        private void OnColumnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The header Label is bound to Title; any other change needs a rebuild.
            if (e.PropertyName != DataGridColumn.TitleProperty.PropertyName && Columns.Contains((DataGridColumn)sender))
            {
                OnMainThread(BuildAll);
            }
        }

        private void OnRefreshViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != RefreshView.IsRefreshingProperty.PropertyName || !refreshView.IsRefreshing)
            {
                return;
            }
            ICommand command = PullToRefreshCommand;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
            // The pull ends as soon as the command returns, whatever IsRefreshing holds, so in
            // this stub a command that works asynchronously never keeps the indicator showing.
            refreshView.IsRefreshing = false;
        }

        private void OnMainThread(Action action)
        {
            if (Device.IsInvokeRequired)
            {
                Device.BeginInvokeOnMainThread(action);
            }
            else
            {
                action();
            }
        }

        private void BuildAll()
        {
            BuildHeader();
            BuildRows();
        }

        private void BuildHeader()
        {
            header.Children.Clear();
            header.ColumnDefinitions.Clear();
            header.HeightRequest = HeaderHeight;
            header.BackgroundColor = HeaderBackground;
            for (int i = 0; i < Columns.Count; i++)
            {
                DataGridColumn column = Columns[i];
                header.ColumnDefinitions.Add(new ColumnDefinition { Width = column.Width });
                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                if (column.HeaderLabelStyle != null)
                {
                    label.Style = column.HeaderLabelStyle;
                }
                else
                {
                    label.FontSize = HeaderFontSize;
                    label.FontAttributes = FontAttributes.Bold;
                }
                label.SetBinding(Label.TextProperty, new Binding(nameof(DataGridColumn.Title), source: column));
                // A tap on the title sorts, but nothing marks the sorted column or its direction,
                // unlike the package, which shows a sort icon beside that title.
                if (SortingEnabled && column.SortingEnabled && !string.IsNullOrEmpty(column.PropertyName))
                {
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (s, e) => SortBy(column);
                    label.GestureRecognizers.Add(tap);
                }
                Grid.SetColumn(label, i);
                header.Children.Add(label);
            }
        }

        private void BuildRows()
        {
            rowsLayout.Children.Clear();
            List<object> items = SortedItems();
            for (int index = 0; index < items.Count; index++)
            {
                object item = items[index];
                int rowIndex = index;
                var row = new Grid { HeightRequest = RowHeight, ColumnSpacing = 0, RowSpacing = 0, BindingContext = item };
                for (int i = 0; i < Columns.Count; i++)
                {
                    row.ColumnDefinitions.Add(new ColumnDefinition { Width = Columns[i].Width });
                    View cell = CreateCell(Columns[i]);
                    Grid.SetColumn(cell, i);
                    row.Children.Add(cell);
                }
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) =>
                {
                    SelectedItem = item;
                    ItemSelected?.Invoke(this, new SelectedItemChangedEventArgs(item, rowIndex));
                };
                row.GestureRecognizers.Add(tap);
                rowsLayout.Children.Add(row);
            }
            ColourRows();
        }

        private static View CreateCell(DataGridColumn column)
        {
            if (column.CellTemplate != null)
            {
                object content = column.CellTemplate.CreateContent();
                return content is ViewCell viewCell ? viewCell.View : (View)content;
            }
            var label = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            if (!string.IsNullOrEmpty(column.PropertyName))
            {
                label.SetBinding(Label.TextProperty, new Binding(column.PropertyName));
            }
            return label;
        }

        private void ColourRows()
        {
            rowsLayout.BackgroundColor = BorderColor;
            PaletteCollection palette = RowsBackgroundColorPalette;
            for (int i = 0; i < rowsLayout.Children.Count; i++)
            {
                View row = rowsLayout.Children[i];
                if (SelectedItem != null && Equals(row.BindingContext, SelectedItem))
                {
                    row.BackgroundColor = ActiveRowColor;
                }
                else
                {
                    row.BackgroundColor = palette != null && palette.Count > 0 ? palette[i % palette.Count] : Color.White;
                }
            }
        }

        private void SortBy(DataGridColumn column)
        {
            sortAscending = column != sortColumn || !sortAscending;
            sortColumn = column;
            BuildRows();
        }

        private List<object> SortedItems()
        {
            List<object> items = ItemsSource == null ? new List<object>() : ItemsSource.Cast<object>().ToList();
            if (sortColumn == null || !Columns.Contains(sortColumn))
            {
                return items;
            }
            string path = sortColumn.PropertyName;
            Comparer<object> comparer = Comparer<object>.Create(CompareValues);
            IEnumerable<object> sorted = sortAscending
                ? items.OrderBy(item => ValueAt(item, path), comparer)
                : items.OrderByDescending(item => ValueAt(item, path), comparer);
            return sorted.ToList();
        }

        /// <summary>The value at a property path such as "Stat.NbOcc"; null when a step is missing.</summary>
        private static object ValueAt(object item, string path)
        {
            object value = item;
            foreach (string part in path.Split('.'))
            {
                if (value == null)
                {
                    return null;
                }
                PropertyInfo property = value.GetType().GetRuntimeProperty(part);
                if (property == null)
                {
                    return null;
                }
                value = property.GetValue(value);
            }
            return value;
        }

        /// <summary>Nulls first, then IComparable order for values of one type, else by text.</summary>
        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }
            if (a is IComparable comparable && a.GetType() == b.GetType())
            {
                return comparable.CompareTo(b);
            }
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
    }
}
