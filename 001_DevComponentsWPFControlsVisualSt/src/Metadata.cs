/*
 * Supplies the WPF designer with an attribute table for the control library. It hides part types
 * such as panels, cells, rows, presenters, adorners and editor pieces from the toolbox, and shows
 * the controls meant to be placed directly. It also links DataForm, AdvTree, AdvGrid and
 * PropertyGrid to the selection adorners that build their designer task lists. One static method
 * fills a fresh builder with every registration, and the AttributeTable getter turns that builder
 * into the table.
 */
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Metadata;
using DevComponents.WPF.Controls;
using DevComponents.WpfDesign.Shared;
using DevComponents.WpfDesign.Shared.PropertyGrid;

namespace DevComponents.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// Implements IProvideAttributeTable, whose single property is read to obtain the extra
    /// attributes; the class keeps no state of its own.
    /// </summary>
    public class Metadata : IProvideAttributeTable
    {
        /// <summary>
        /// Each read creates a new builder and a new table, so nothing is cached between reads and
        /// every read repeats all the registrations below.
        /// </summary>
        public AttributeTable AttributeTable
        {
            get
            {
                AttributeTableBuilder builder = CreateAttributeTable();
                return builder.CreateTable();
            }
        }

        /// <summary>
        /// Registrations only accumulate on the builder here; the table is produced when the getter
        /// calls CreateTable on the returned builder.
        /// </summary>
        private static AttributeTableBuilder CreateAttributeTable()
        {
            AttributeTableBuilder builder = new AttributeTableBuilder();

            // ToolboxBrowsableAttribute(false) keeps a type out of the designer toolbox without
            // affecting its use in code or XAML; these are the tree-related types.
            builder.AddCustomAttributes(typeof(AdvTreeCellPanel), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(VirtualizingTreePanel), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(AdvTreeCell), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(RootLineAdorner), new ToolboxBrowsableAttribute(false));

            // The same treatment for the grid's corner, panel, row, cell and row header types.
            builder.AddCustomAttributes(typeof(AdvGridHeaderCorner), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(AdvGridPanel), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(AdvGridRow), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(AdvGridCell), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(AdvGridRow), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(AdvGridRowHeader), new ToolboxBrowsableAttribute(false));

            // Tabular, cell, column presenter, items panel and pinned separator types are likewise
            // kept out of the toolbox.
            builder.AddCustomAttributes(typeof(AdvTabularControl), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(AdvTabularControlPanel), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(AdvCellControl), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(AdvCellPanel), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(ColumnsPresenter), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(ColumnPresenter), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(ColumnsPresenterPanel), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(ItemsControlPanel), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(PinnedColumnsSeparator), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(PinnedRowsSeparator), new ToolboxBrowsableAttribute(false));

            // Drag-and-drop and insertion adorners, the dialog window and the item picker types
            // are hidden as well.
            builder.AddCustomAttributes(typeof(DragDropAdorner), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(InsertionAdorner), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(TemplatedDragDropAdorner), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(DialogWindow), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(SelectableItemBox), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(SelectableItem), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(StaticMemberPicker), new ToolboxBrowsableAttribute(false));

            // Property grid pieces and its collection editors are hidden; PropertyGrid itself is
            // marked browsable further down.
            builder.AddCustomAttributes(typeof(PropertyGridItemsControl), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(PropertyGridItem), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(PropertyGridEditor), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(PropertyGridCollectionEditor), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(PrimitiveTypeCollectionEditor), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(PropertyGridItemsControl), new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(typeof(AdvToolBarPanel), new ToolboxBrowsableAttribute(false));

            builder.AddCustomAttributes(typeof(SelectableItemBox), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(TransitioningSelectorItem), new ToolboxBrowsableAttribute(false));

            // Rating Items.
            builder.AddCustomAttributes(typeof(RatingItem), new ToolboxBrowsableAttribute(false));

            // EditingContentControl items.
            builder.AddCustomAttributes(typeof(EditingContentControl), new ToolboxBrowsableAttribute(false));

            // PrimitiveTypeCollectionEditor items
            builder.AddCustomAttributes(typeof(PrimitiveTypeCollectionEditor), new ToolboxBrowsableAttribute(false));

            // Controls
            builder.AddCustomAttributes(typeof(BrushControl), new ToolboxBrowsableAttribute(true));
            // Passing true, as for BrushControl above, makes each of these controls appear in the
            // toolbox.
            builder.AddCustomAttributes(typeof(ColorControl), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(AdvToolBar), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(AdvTree), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(AdvGrid), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(PropertyGrid), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(DataForm), new ToolboxBrowsableAttribute(true));
            // DataFormField is the only entry in this run that passes false, so it stays out of
            // the toolbox while DataForm appears.
            builder.AddCustomAttributes(typeof(DataFormField), new ToolboxBrowsableAttribute(false));
            builder.AddCustomAttributes(typeof(TransitioningSelector), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(TransitioningSelectorItem), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(EnumPicker), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(SlidingContentControl), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(RatingControl), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(CircularProgressControl), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(TimeOfDaySpinner), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(NumericSpinner), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(PopupButton), new ToolboxBrowsableAttribute(true));
            builder.AddCustomAttributes(typeof(CollectionEditor), new ToolboxBrowsableAttribute(true));
            // FeatureAttribute ties each control to an adorner type that the designer creates when
            // that control is the primary selection; each of these adorners adds a heading and a
            // quick start article button before the base task items.
            builder.AddCustomAttributes(typeof(DataForm), new FeatureAttribute(typeof(DataFormPrimarySelectionAdorner)));
            builder.AddCustomAttributes(typeof (AdvTree), new FeatureAttribute(typeof (AdvTreePrimarySelectionAdorner)));
            builder.AddCustomAttributes(typeof (AdvGrid), new FeatureAttribute(typeof (AdvGridPrimarySelectionAdorner)));
            builder.AddCustomAttributes(typeof(PropertyGrid), new FeatureAttribute(typeof(PropertyGridPrimarySelectionAdorner)));

            // Returned unbuilt; the AttributeTable getter turns it into the table.
            return builder;
        }
    }
}
