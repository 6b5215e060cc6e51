// Plain stand-in for Infragistics' WPF data presenter and carousel controls, with only the
// members that the pages call: the data items are shown side by side and each becomes a record
// whose one cell holds the item; selecting a record, or clicking its item, raises
// SelectedItemsChanged. A carousel shows ItemsPerPage records from its scroll offset on.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]
[assembly: XmlnsDefinition("http://infragistics.com/Windows", "Infragistics.Windows.Controls")]

namespace Infragistics.Windows.DataPresenter
{
    public class DataPresenterBase : ItemsControl
    {
        public DataPresenterBase()
        {
            DataItems = new ObservableCollection<object>();
            Records = new List<Record>();
            SelectedItems = new SelectedRecords();
            ScrollInfo = new RecordScrollInfo(Items);
            ItemsSource = DataItems;
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanel = new ItemsPanelTemplate(panel);
            DataItems.CollectionChanged += (sender, e) =>
            {
                Records.Clear();
                SelectedItems.Records.Clear();
                for (int i = 0; i < DataItems.Count; i++)
                {
                    Records.Add(new DataRecord(this, i, DataItems[i]));
                }
                // This stub raises RecordsInViewChanged only when the data changes and leaves at
                // least one record. Infragistics also raises it when the records in view change by
                // scrolling, which SetVerticalOffset here does not do.
                if (RecordsInViewChanged != null && Records.Count > 0) RecordsInViewChanged(this, new RecordsInViewChangedEventArgs());
            };
            // The first click of a double click selects the clicked item, so the double click acts on it.
            PreviewMouseLeftButtonDown += (sender, e) =>
            {
                DependencyObject container = ContainerFromElement((DependencyObject)e.OriginalSource);
                int index = container == null ? -1 : DataItems.IndexOf(ItemContainerGenerator.ItemFromContainer(container));
                if (e.ClickCount == 1 && index >= 0) Select(Records[index]);
            };
        }

        public ObservableCollection<object> DataItems { get; private set; }
        public List<Record> Records { get; private set; }
        public SelectedRecords SelectedItems { get; private set; }
        public RecordScrollInfo ScrollInfo { get; private set; }

        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;
        public event EventHandler<RecordsInViewChangedEventArgs> RecordsInViewChanged;

        internal void Select(Record record)
        {
            SelectedItems.Records.Clear();
            SelectedItems.Records.Add(record);
            if (SelectedItemsChanged != null) SelectedItemsChanged(this, new SelectedItemsChangedEventArgs());
        }
    }

    public class XamDataCarousel : DataPresenterBase
    {
        public XamDataCarousel()
        {
            ViewSettings = new CarouselViewSettings();
            Items.Filter = item =>
            {
                int index = DataItems.IndexOf(item);
                return index >= ScrollInfo.VerticalOffset && index < ScrollInfo.VerticalOffset + ViewSettings.ItemsPerPage;
            };
        }

        public CarouselViewSettings ViewSettings { get; private set; }
    }

    public class XamDataPresenter : DataPresenterBase
    {
        public object View { get; set; }
    }

    public class CarouselView
    {
        public CarouselView()
        {
            ViewSettings = new CarouselViewSettings();
        }

        public CarouselViewSettings ViewSettings { get; private set; }
    }

    public class SelectedRecords
    {
        public SelectedRecords()
        {
            Records = new List<Record>();
        }

        public List<Record> Records { get; private set; }
    }

    /// <summary>
    /// Keeps the vertical offset that the pages scroll to: the index of the first record shown,
    /// never below the first record.
    /// </summary>
    public class RecordScrollInfo
    {
        private readonly ItemCollection items;

        internal RecordScrollInfo(ItemCollection items)
        {
            this.items = items;
        }

        public double VerticalOffset { get; private set; }

        public void SetVerticalOffset(double offset)
        {
            VerticalOffset = Math.Max(0, offset);
            items.Refresh();
        }
    }

    public class Record
    {
        private readonly DataPresenterBase owner;

        internal Record(DataPresenterBase owner, int index)
        {
            this.owner = owner;
            Index = index;
        }

        public int Index { get; private set; }

        public bool IsSelected
        {
            get { return owner.SelectedItems.Records.Contains(this); }
            set { if (value) owner.Select(this); }
        }
    }

    public class DataRecord : Record
    {
        internal DataRecord(DataPresenterBase owner, int index, object item) : base(owner, index)
        {
            Cells = new List<Cell> { new Cell { Value = item } };
        }

        public List<Cell> Cells { get; private set; }
    }

    public class Cell
    {
        public object Value { get; set; }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class SelectedItemsChangedEventArgs : EventArgs
    {
    }

    public class RecordsInViewChangedEventArgs : EventArgs
    {
    }
}

namespace Infragistics.Windows.Controls
{
    public class CarouselViewSettings
    {
        public CarouselViewSettings()
        {
            ItemsPerPage = 5;
        }

        public int ItemsPerPage { get; set; }
    }

    /// <summary>
    /// Lays its children side by side; the first visible item is the one with keyboard focus.
    /// </summary>
    public class XamCarouselPanel : StackPanel
    {
        public XamCarouselPanel()
        {
            Orientation = Orientation.Horizontal;
        }

        public UIElementCollection ChildElements
        {
            get { return Children; }
        }

        public int FirstVisibleItemIndex
        {
            get
            {
                for (int i = 0; i < Children.Count; i++)
                {
                    // In this stub the first visible index is the child holding keyboard focus, or
                    // 0 when none has it. In Infragistics it follows the panel's scroll position.
                    if (Children[i].IsKeyboardFocusWithin) return i;
                }
                return 0;
            }
        }
    }
}
