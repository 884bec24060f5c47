namespace DevComponents.WPF.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// Represents a grid item contained within a <see cref="AdvGrid"/> control.
    /// </summary>
    [DesignTimeVisible(false)]
    public class AdvGroupItem : AdvRowControl, IItemsHost, ITableRow
    {
        /// <summary>
        /// Static metadata overrides run once per type, before any instance exists, so every group
        /// item picks up its own default style and starts out unselectable.
        /// </summary>
        static AdvGroupItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvGroupItem), new FrameworkPropertyMetadata(typeof(AdvGroupItem)));
            IsSelectableProperty.OverrideMetadata(typeof(AdvGroupItem), new PropertyMetadata(false));
        }

        public AdvGroupItem()
        {
        }

        /// <summary>
        /// Gets a reference to the parent <see cref="AdvGroupItem"/> if group is nested in another.
        /// </summary>
        public AdvGroupItem ParentGroup { get; internal set; }

        /// <summary>
        /// Gets the <see cref="CollectionViewGroupWrapper"/> instance for the group.
        /// </summary>
        public CollectionViewGroupWrapper Group
        {
            // The group is whatever the container was bound to; the cast throws if the data
            // context is some other non-null type, and the getter returns null before a group is
            // assigned.
            get { return (CollectionViewGroupWrapper)DataContext; }
        }

        /// <summary>
        /// Gets the rows that are a part of this group.
        /// </summary>
        public IEnumerable<AdvRowControl> Rows
        {
            // Only realized containers are counted, so with virtualization on, rows that are
            // scrolled out of view are left out. Nested groups are flattened recursively, so the
            // result holds leaf rows only, in sorted container order.
            get { return HasSubGroups ? ItemContainerManager.RealizedContainersSorted.OfType<AdvGroupItem>().SelectMany(g => g.Rows) : ItemContainerManager.RealizedContainersSorted.OfType<AdvRowControl>(); }
        }

        /// <summary>
        /// Gets the subgroups of this group.
        /// </summary>
        public IEnumerable<AdvGroupItem> SubGroups
        {
            // A bottom-level group holds data rows rather than groups, so it yields an empty
            // sequence instead of filtering its containers.
            get { return HasSubGroups ? ItemContainerManager.RealizedContainersSorted.OfType<AdvGroupItem>() : Enumerable.Empty<AdvGroupItem>(); }
        }

        /// <summary>
        /// Table-wide walks descend through subgroups only; a group's data rows are never returned
        /// as tabular children.
        /// </summary>
        IEnumerable<ITableRow> ITableRow.Children
        {
            get { return SubGroups; }
        }

        bool ITableRow.HasCells
        {
            // Group headers carry no cells, so column-wide cell operations skip this row.
            get { return false; }
        }

        /// <summary>
        /// Gets if this row is being virtualized by the parent control.
        /// </summary>
        public bool IsVirtualizing
        {
            get
            {
                // Virtualization is controlled at the table level, so a group never differs from
                // its parent table here.
                return ParentTable.IsVirtualizing;
            }
        }

        /// <summary>
        /// Determines whether the specified item is an item of an <see cref="T:System.Windows.Controls.ItemsControl" />.
        /// </summary>
        /// <param name="item">The item to check.</param>
        /// <returns>
        /// true if the item is an item of the <see cref="T:System.Windows.Controls.ItemsControl" />; otherwise, false.
        /// </returns>
        public bool IsItemItsOwnContainer(object item)
        {
            // Container generation is handed to the parent table, so grouped and ungrouped rows
            // use the same container types.
            return ((IItemsHost) ParentTable).IsItemItsOwnContainer(item);
        }

        /// <summary>
        /// Gets or sets a System.Windows.Controls.ItemsControl that is used to generate the System.Windows.UIElement child for an item.
        /// </summary>
        /// <param name="item">The data item.</param>
        /// <returns>The container.</returns>
        public FrameworkElement GetContainerForItem(object item)
        {
            return ((IItemsHost) ParentTable).GetContainerForItem(item);
        }

        /// <summary>
        /// Provides the ItemsControl with the opportunity to customize the specified container.
        /// </summary>
        /// <param name="container">Specifies the container to customize for the item.</param>
        /// <param name="item">The for the item.</param>
        public void PrepareContainer(FrameworkElement container, object item)
        {
            ((IItemsHost) ParentTable).PrepareContainer(container, item);
 
            // Runs after the table's own preparation so the grouping offset is not overwritten.
            // Data rows get shifted by the full indent of every group level above them.
            var row = container as AdvGridRow;
            if (row != null)
            {
                row.InternalOffsetForGrouping = GetItemsFullIndent();
            }
            else
            {
                var groupItem = container as AdvGroupItem;
                if (groupItem != null)
                {
                    // Nested groups record their parent here; GetItemsFullIndent follows this link
                    // upward to add up the indent.
                    groupItem.ParentGroup = this;
                }
            }
           
        }

        /// <summary>
        /// Provides the ItemsControl with the opportunity to cleanup a specified container.
        /// </summary>
        /// <param name="container">Specifies the container to clear for the item.</param>
        public void ClearContainer(FrameworkElement container)
        {
            ((IItemsHost) ParentTable).ClearContainer(container);
        }

        private ItemContainerManager _ItemContainerManager;

        public ItemContainerManager ItemContainerManager
        {
            // Created on first access, so a group that is never realized holds no manager.
            get { return _ItemContainerManager ?? (_ItemContainerManager = new ItemContainerManager(this)); }
        }

        /// <summary>
        /// Gets the host panel.
        /// </summary>
        public Panel ItemsHost { get; private set; }

        private ItemsCollection _Items;

        /// <summary>
        /// Gets the collection of items.
        /// </summary>
        public ItemsCollection Items
        {
            get
            {
                if (_Items != null) return _Items;

                // The handler is attached once, together with lazy creation of the collection, so
                // it never piles up across accesses.
                _Items = new ItemsCollection(this);
                {
                    _Items.CollectionChanged += (a, b) =>
                    {
                        // Flags are refreshed whenever the source changes. Resetting the indent
                        // cache makes the next container preparation measure again.
                        HasItems = _Items.HasItems;
						HasSubGroups = !Group.IsBottomLevel;
                        // Zero means "not cached"; see GetItemsFullIndent.
                        _ItemsIndent = 0;
                    };
                }
                return _Items;
            }
        }

        /// <summary>
        /// Cached indent for child rows, including every ancestor group's indent. Zero means it has
        /// not been computed yet.
        /// </summary>
        double _ItemsIndent;

        /// <summary>
        /// Occurs when the IsExpanded property changes.
        /// </summary>
        public event RoutedEventHandler IsExpandedChanged
        {
            add { AddHandler(IsExpandedChangedEvent, value); }
            remove { RemoveHandler(IsExpandedChangedEvent, value); }
        }

        /// <summary>
        /// Identifies the IsExpandedChanged event.
        /// </summary>
        public static readonly RoutedEvent IsExpandedChangedEvent = EventManager.RegisterRoutedEvent("IsExpandedChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvGroupItem));

        /// <summary>
        /// Occurs when the IsExpanded property changes and raises the IsExpandedChanged event.
        /// </summary>
        protected virtual void OnIsExpandedChanged()
        {
            // Bubbles, so the grid can handle expand and collapse for every nested group at one
            // point.
            RoutedEventArgs e = new RoutedEventArgs(IsExpandedChangedEvent, this);
            RaiseEvent(e);
        }
        
        /// <summary>
        /// Identifies the <see cref="AlternationCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AlternationCountProperty =
            DependencyProperty.Register("AlternationCount", typeof(int), typeof(AdvGroupItem),
                new UIPropertyMetadata(0));

        /// <summary>
        /// Gets or sets the alternation count.
        /// </summary>
        public int AlternationCount
        {
            get { return (int) GetValue(AlternationCountProperty); }
            // SetCurrentValue keeps existing bindings and styles intact, unlike SetValue.
            set { SetCurrentValue(AlternationCountProperty, value); }
        }

        /// <summary>
        /// Stores value of <see cref="CanUserCollapse"/> property.
        /// </summary>
        public static readonly DependencyProperty CanUserCollapseProperty =
            DependencyProperty.Register("CanUserCollapse", typeof(bool), typeof(AdvGroupItem),
            new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether the row can be collapsed by user interaction or not.
        /// </summary>
        public bool CanUserCollapse
        {
            get { return (bool)GetValue(CanUserCollapseProperty); }
            set { SetCurrentValue(CanUserCollapseProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Content"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentProperty = ContentControl.ContentProperty.AddOwner(typeof(AdvGroupItem));

        /// <summary>
        /// Gets or sets the group item content.
        /// </summary>
        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { this.SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ContentStringFormat"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentStringFormatProperty = ContentControl.ContentStringFormatProperty.AddOwner(typeof(AdvGroupItem));

        /// <summary>
        /// Gets or sets the string format used for the group item content.
        /// </summary>
        public string ContentStringFormat
        {
            get { return (string) GetValue(ContentStringFormatProperty); }
            set { SetValue(ContentStringFormatProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ContentTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentTemplateProperty = ContentControl.ContentTemplateProperty.AddOwner(typeof(AdvGroupItem));

        /// <summary>
        /// Gets or sets the template used to display the group item content.
        /// </summary>
        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate) GetValue(ContentTemplateProperty); }
            set {this.SetValue(ContentTemplateProperty, value); }
        }

        private static readonly DependencyPropertyKey _HasItemsPropertyKey =
            DependencyProperty.RegisterReadOnly("HasItems", typeof(bool), typeof(AdvGroupItem),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="HasItems"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HasItemsProperty = _HasItemsPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets a value indicating whether there are items in this tree node.
        /// </summary>
        public bool HasItems
        {
            get { return (bool) GetValue(HasItemsProperty); }
            private set { this.SetValue(_HasItemsPropertyKey, value); }
        }

        private static readonly DependencyPropertyKey _HasSubGroupsPropertyKey =
            DependencyProperty.RegisterReadOnly("HasSubGroups", typeof(bool), typeof(AdvGroupItem),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="HasSubGroups"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HasSubGroupsProperty = _HasSubGroupsPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets a value indicating whether this group item has subgroups.
        /// </summary>
        public bool HasSubGroups
        {
            get { return (bool) GetValue(HasSubGroupsProperty); }
            private set { this.SetValue(_HasSubGroupsPropertyKey, value); }
        }

        /// <summary>
        /// Identifies the <see cref="HideIfEmpty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HideIfEmptyProperty = DependencyProperty.Register("HideIfEmpty", typeof(bool), typeof(AdvGroupItem),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether the group is hidden if there are no items in it.
        /// </summary>
        public bool HideIfEmpty
        {
            get { return (bool)GetValue(HideIfEmptyProperty); }
            set { SetCurrentValue(HideIfEmptyProperty, value); }
        }

        /// <summary>
        /// Stores value of <see cref="IsExpanded"/> property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            AdvTreeNode.IsExpandedProperty.AddOwner(typeof(AdvGroupItem),
                                                          new UIPropertyMetadata(true, (s, e) => ((AdvGroupItem) s).OnIsExpandedChanged()));

        /// <summary>
        /// Gets or sets whether the item is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetCurrentValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Stores the value of the <see cref="IsExpandedToggleButtonStyle"/> property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedToggleButtonStyleProperty =
            DependencyProperty.Register("IsExpandedToggleButtonStyle", typeof (Style), typeof (AdvGroupItem),
                                        new UIPropertyMetadata(null));

        /// <summary>
        /// Specifies the style of the toggle button inside of the group.
        /// </summary>
        public Style IsExpandedToggleButtonStyle
        {
            get { return (Style) GetValue(IsExpandedToggleButtonStyleProperty); }
            set { SetCurrentValue(IsExpandedToggleButtonStyleProperty, value); }
        }

        private static readonly DependencyPropertyKey _LevelPropertyKey =
            DependencyProperty.RegisterReadOnly("Level", typeof(int), typeof(AdvGroupItem),
            new UIPropertyMetadata(0));

        /// <summary>
        /// Identifies the <see cref="Level"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LevelProperty = _LevelPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the depth level of this item in the hierarchy.
        /// </summary>
        public int Level
        {
            get { return (int) GetValue(LevelProperty); }
            internal set { SetValue(_LevelPropertyKey, value); }
        }

        private ContentPresenter _HeaderPresenter;

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call
        /// <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an
        /// application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Either part may be missing from a custom template; every use below checks for null.
            _HeaderPresenter = GetTemplateChild("HeaderPresenter") as ContentPresenter;
            ItemsHost = GetTemplateChild("ItemsHost") as Panel;
        }

        /// <summary>
        /// Only the header counts toward row stacking. Without a header presenter the header height
        /// is inferred by subtracting the items host from the total height.
        /// </summary>
        internal override double CalculateStackingHeight(Size measuredSize)
        {
            return _HeaderPresenter != null ? _HeaderPresenter.DesiredSize.Height : measuredSize.Height - (ItemsHost != null ? ItemsHost.DesiredSize.Height : 0);
        }

        protected internal override void Disconnect(bool isConnecting)
        {
            // Unsubscribes before the base class releases the item, while the group is still
            // reachable through the data context.
            var group = Group;
            if (group != null)
            {
                group.GroupedColumnChanged -= Group_GroupedColumnChanged;
            }

            base.Disconnect(isConnecting);
        }

        protected internal override void Connect(AdvTabularControl parentTable, object item)
        {
            base.Connect(parentTable, item);

            // A hard cast: items that are not wrappers throw here, and only a null item takes the
            // early return below.
            var group = (CollectionViewGroupWrapper)item;

            // This item isn't from a group.
            if (group == null)
            {
                return;
            }

            group.GroupedColumnChanged += Group_GroupedColumnChanged;

            // Flags and level are set before the descriptor runs, because PrepareGroupItem may
            // read them.
            Items.SetSourceCollection(group.Items);
            HasItems = Items.HasItems;
            HasSubGroups = !group.IsBottomLevel;
            Level = group.Level;

            // Dig up the grouped column's descriptor and let it prepare this item if it has one.
            var groupDescriptor = parentTable.GetGroupItemDescriptor(Level, group.GroupedColumn);
            if (groupDescriptor != null)
            {
                groupDescriptor.PrepareGroupItem(this);
            }
        }

        private void Group_GroupedColumnChanged(object sender, PropertyValueChangedEventArgs<ColumnDefinition> e)
        {
            // A different grouped column is really a different grouping, so the expand state goes
            // back to the default, which is expanded.
            ClearValue(IsExpandedProperty);

            var clearedDescriptor = false;

            // Clear the previous column cell values.
            if (e.OldValue != null && e.OldValue.GroupItemDescriptor != null)
            {
                clearedDescriptor = true;
                e.OldValue.GroupItemDescriptor.ClearGroupItem(this);
            }

            if(e.NewValue != null && e.NewValue.GroupItemDescriptor != null)
            {
                e.NewValue.GroupItemDescriptor.PrepareGroupItem(this);
            }
            else if (clearedDescriptor)
            {
                var groupDescriptor = ParentTable.GetGroupItemDescriptor(Level, e.NewValue);
                if (groupDescriptor != null)
                {
                    groupDescriptor.PrepareGroupItem(this);
                }
            }
        }

        internal override Style GetStyle(object item)
        {
            // If we're using the local style, don't change anything.
            return Style == null ? ParentTable.TryFindResource(AdvGrid.DefaultGroupItemStyleKey) as Style : null;
        }

        internal override void ClearAlternationIndex()
        {
            base.ClearAlternationIndex();

            // Child rows are only reset when this group does not set an alternation count of its
            // own. If it does, its rows keep their own alternation.
            if (!HasItems || !AlternationCountProperty.IsUnsetValue(this, true)) return;

            foreach (var row in ItemContainerManager.RealizedContainers.OfType<AdvRowControl>())
            {
                row.ClearAlternationIndex();
            }
        }

        private double GetItemsFullIndent()
        {
            // Zero doubles as "not computed", so a real indent of zero is recalculated every time.
            if (_ItemsIndent > 0)
            {
                // Return cached result since it should not change.
                return _ItemsIndent;
            }
            // Falls back to the first toggle button found in the visual tree when the template
            // part is missing. The toggle button is assumed to exist either way.
            FrameworkElement toggleButton = GetTemplateChild("ExpanderToggle") as FrameworkElement ?? this.GetFirstDescendent<ToggleButton>();
            // A width under 5 is taken to mean the button has not been laid out yet, so it is
            // measured with unlimited space to get its natural width.
            if (!toggleButton.IsMeasureValid || toggleButton.DesiredSize.Width < 5)
            {
                toggleButton.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            }
            _ItemsIndent = toggleButton.DesiredSize.Width;

            // Adds the left margin of the items area so child rows line up with the content, not
            // the button edge.
            var fe = (ItemsHost ?? (FrameworkElement)_HeaderPresenter);
 
            if (fe != null)
            {
                _ItemsIndent += fe.Margin.Left;
            }

            if (ParentGroup != null)
            {
                // Indents add up through every level. Example: toggle widths 16 at each of two
                // levels plus a margin of 4 at each level give 20 + 20 = 40 for the inner group.
                _ItemsIndent += ParentGroup.GetItemsFullIndent();
            }

            return _ItemsIndent;
        }

        #region IItemsHost
        bool IItemsHost.IsLoaded { get { return IsLoaded; } }
        #endregion
    }
}
