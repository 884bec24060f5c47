/*
 * Builds the whole logic inputs/outputs window in code: a three-row main grid with a draggable top
 * banner, a content area that stacks eight input rows above eight output rows, and a bottom banner
 * with help and close buttons. InitializeComponent drives the build by calling BuildInputsGrid and
 * BuildOutputsGrid. Those pass each channel's pre-created field controls to BuildGpiRow or
 * BuildGpoRow, which place them through AddColumns, AddToGrid and BuildComboBoxGrid. Every control
 * is a field created when the window is constructed, so handlers and other code can reach them,
 * and the Tag values set here let one handler tell the channels apart. Combobox_data is a separate
 * plain property holder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace RallaRex
{
    public partial class LogicInputsOutputsWindow8 : Window
    {
        /// <summary>
        /// Middle row of the main grid, holding the inputs and outputs. It is kept as a field so
        /// its Height can be changed after the layout is built. Left at the RowDefinition default,
        /// a star row, it takes whatever height the two Auto banner rows leave.
        /// </summary>
        internal RowDefinition gridmain_height = new RowDefinition();
        /// <summary>
        /// Rows 5 to 8 of the inputs grid, one per channel 5–8. Rows 1–4 are created locally, but
        /// these stay reachable so their heights can be changed later. A RowDefinition can belong
        /// to only one grid, so these instances must not be added anywhere else.
        /// </summary>
        internal RowDefinition gridrow_gpi5 = new RowDefinition(), gridrow_gpi6 = new RowDefinition(),
                               gridrow_gpi7 = new RowDefinition(), gridrow_gpi8 = new RowDefinition();
        /// <summary>
        /// Same role as the input rows above, here for output channels 5–8 in the outputs grid.
        /// </summary>
        internal RowDefinition gridrow_gpo5 = new RowDefinition(), gridrow_gpo6 = new RowDefinition(),
                               gridrow_gpo7 = new RowDefinition(), gridrow_gpo8 = new RowDefinition();

        /// <summary>
        /// Banner grids for rows 0 and 2 of the main grid; each gets two equal columns in
        /// InitializeComponent.
        /// </summary>
        internal Grid grid_TopBanner = new Grid(), grid_BottomBanner = new Grid();
        /// <summary>
        /// Fixed-text labels. The title goes in the top banner and the Inputs label heads the
        /// inputs grid. The outputs, mode, pulse length and ms labels form the outputs header at
        /// columns 0, 2, 4 and 5, which places Mode over the combo box column and Pulse length over
        /// the stepper column of each output row.
        /// </summary>
        internal Label label_Title = new Label { Content = "Logic Inputs/Outputs" }, label_inputs = new Label { Content = "Inputs" }, label_outputs = new Label { Content = "Outputs" },
                       label_gpo_mode = new Label { Content = "Mode" }, label_gpo_duration = new Label { Content = "Pulse length" }, label_gpo_ms = new Label { Content = "ms" };
        /// <summary>
        /// The top-banner X button and the bottom-banner Close button are both wired to
        /// Button_Exit_Click, so both take the same path.
        /// </summary>
        internal Button button_Exit = new Button { Content = "X" }, button_exit = new Button { Content = "Close" };

        // logic input rows
        internal Grid grid_gpi1 = new Grid(), grid_gpi2 = new Grid(), grid_gpi3 = new Grid(), grid_gpi4 = new Grid(),
                      grid_gpi5 = new Grid(), grid_gpi6 = new Grid(), grid_gpi7 = new Grid(), grid_gpi8 = new Grid();
        /// <summary>
        /// Each group below holds eight controls, one per input channel. The control numbered N is
        /// passed to BuildGpiRow with index N−1 and ends up in grid row N of the inputs grid. Name
        /// labels go in column 0.
        /// </summary>
        internal Label label_gpi1 = new Label(), label_gpi2 = new Label(), label_gpi3 = new Label(), label_gpi4 = new Label(),
                       label_gpi5 = new Label(), label_gpi6 = new Label(), label_gpi7 = new Label(), label_gpi8 = new Label();
        /// <summary>
        /// Channel buttons in column 1. Each button's content is the matching textBlock_gpiN, so
        /// its caption is changed through that TextBlock, and its Tag is the zero-based index 0–7.
        /// </summary>
        internal Button button_gpi1 = new Button(), button_gpi2 = new Button(), button_gpi3 = new Button(), button_gpi4 = new Button(),
                        button_gpi5 = new Button(), button_gpi6 = new Button(), button_gpi7 = new Button(), button_gpi8 = new Button();
        internal TextBlock textBlock_gpi1 = new TextBlock(), textBlock_gpi2 = new TextBlock(), textBlock_gpi3 = new TextBlock(), textBlock_gpi4 = new TextBlock(),
                           textBlock_gpi5 = new TextBlock(), textBlock_gpi6 = new TextBlock(), textBlock_gpi7 = new TextBlock(), textBlock_gpi8 = new TextBlock();

        /// <summary>
        /// Labels fixed to the text Active, placed in column 2.
        /// </summary>
        internal Label label_gpi1_active = new Label(), label_gpi2_active = new Label(), label_gpi3_active = new Label(), label_gpi4_active = new Label(),
                       label_gpi5_active = new Label(), label_gpi6_active = new Label(), label_gpi7_active = new Label(), label_gpi8_active = new Label();
        /// <summary>
        /// Host grids for column 3; each overlays the matching active combo box and text box in its
        /// single cell.
        /// </summary>
        internal Grid grid_comboBox_gpi1_active = new Grid(), grid_comboBox_gpi2_active = new Grid(), grid_comboBox_gpi3_active = new Grid(), grid_comboBox_gpi4_active = new Grid(),
                      grid_comboBox_gpi5_active = new Grid(), grid_comboBox_gpi6_active = new Grid(), grid_comboBox_gpi7_active = new Grid(), grid_comboBox_gpi8_active = new Grid();
        /// <summary>
        /// Active combo boxes, tagged "ia" plus the zero-based index, so channel 1 gets "ia0".
        /// </summary>
        internal ComboBox comboBox_gpi1_active = new ComboBox(), comboBox_gpi2_active = new ComboBox(), comboBox_gpi3_active = new ComboBox(), comboBox_gpi4_active = new ComboBox(),
                          comboBox_gpi5_active = new ComboBox(), comboBox_gpi6_active = new ComboBox(), comboBox_gpi7_active = new ComboBox(), comboBox_gpi8_active = new ComboBox();
        /// <summary>
        /// Each menu becomes the only item of its combo box.
        /// </summary>
        internal Menu menu_gpi1_active = new Menu(), menu_gpi2_active = new Menu(), menu_gpi3_active = new Menu(), menu_gpi4_active = new Menu(),
                      menu_gpi5_active = new Menu(), menu_gpi6_active = new Menu(), menu_gpi7_active = new Menu(), menu_gpi8_active = new Menu();
        /// <summary>
        /// Each text box is added to the shared cell after its combo box, so it is drawn on top of
        /// it.
        /// </summary>
        internal TextBox textBox_gpi1_active = new TextBox(), textBox_gpi2_active = new TextBox(), textBox_gpi3_active = new TextBox(), textBox_gpi4_active = new TextBox(),
                         textBox_gpi5_active = new TextBox(), textBox_gpi6_active = new TextBox(), textBox_gpi7_active = new TextBox(), textBox_gpi8_active = new TextBox();

        /// <summary>
        /// Inactive counterparts of the five groups above, placed in columns 4 and 5. The combo
        /// boxes are tagged "in" plus the index, so channel 8 gets "in7".
        /// </summary>
        internal Label label_gpi1_inactive = new Label(), label_gpi2_inactive = new Label(), label_gpi3_inactive = new Label(), label_gpi4_inactive = new Label(),
                       label_gpi5_inactive = new Label(), label_gpi6_inactive = new Label(), label_gpi7_inactive = new Label(), label_gpi8_inactive = new Label();
        internal Grid grid_comboBox_gpi1_inactive = new Grid(), grid_comboBox_gpi2_inactive = new Grid(), grid_comboBox_gpi3_inactive = new Grid(), grid_comboBox_gpi4_inactive = new Grid(),
                      grid_comboBox_gpi5_inactive = new Grid(), grid_comboBox_gpi6_inactive = new Grid(), grid_comboBox_gpi7_inactive = new Grid(), grid_comboBox_gpi8_inactive = new Grid();
        internal ComboBox comboBox_gpi1_inactive = new ComboBox(), comboBox_gpi2_inactive = new ComboBox(), comboBox_gpi3_inactive = new ComboBox(), comboBox_gpi4_inactive = new ComboBox(),
                          comboBox_gpi5_inactive = new ComboBox(), comboBox_gpi6_inactive = new ComboBox(), comboBox_gpi7_inactive = new ComboBox(), comboBox_gpi8_inactive = new ComboBox();
        internal Menu menu_gpi1_inactive = new Menu(), menu_gpi2_inactive = new Menu(), menu_gpi3_inactive = new Menu(), menu_gpi4_inactive = new Menu(),
                      menu_gpi5_inactive = new Menu(), menu_gpi6_inactive = new Menu(), menu_gpi7_inactive = new Menu(), menu_gpi8_inactive = new Menu();
        internal TextBox textBox_gpi1_inactive = new TextBox(), textBox_gpi2_inactive = new TextBox(), textBox_gpi3_inactive = new TextBox(), textBox_gpi4_inactive = new TextBox(),
                         textBox_gpi5_inactive = new TextBox(), textBox_gpi6_inactive = new TextBox(), textBox_gpi7_inactive = new TextBox(), textBox_gpi8_inactive = new TextBox();

        /// <summary>
        /// State toggles in column 6, tagged "i" plus the index, so channel 4 gets "i3".
        /// </summary>
        internal ToggleSwitch.HorizontalToggleSwitch toggle_gpi1_state = new ToggleSwitch.HorizontalToggleSwitch(), toggle_gpi2_state = new ToggleSwitch.HorizontalToggleSwitch(),
                                                     toggle_gpi3_state = new ToggleSwitch.HorizontalToggleSwitch(), toggle_gpi4_state = new ToggleSwitch.HorizontalToggleSwitch(),
                                                     toggle_gpi5_state = new ToggleSwitch.HorizontalToggleSwitch(), toggle_gpi6_state = new ToggleSwitch.HorizontalToggleSwitch(),
                                                     toggle_gpi7_state = new ToggleSwitch.HorizontalToggleSwitch(), toggle_gpi8_state = new ToggleSwitch.HorizontalToggleSwitch();
        /// <summary>
        /// Check boxes in column 7. BuildGpiRow gives each one a Tag equal to the index and a Name
        /// rebuilt from it that matches the field name.
        /// </summary>
        internal CheckBox checkbox_gpi1 = new CheckBox(), checkbox_gpi2 = new CheckBox(), checkbox_gpi3 = new CheckBox(), checkbox_gpi4 = new CheckBox(),
                          checkbox_gpi5 = new CheckBox(), checkbox_gpi6 = new CheckBox(), checkbox_gpi7 = new CheckBox(), checkbox_gpi8 = new CheckBox();
        /// <summary>
        /// Latched labels, placed in column 8.
        /// </summary>
        internal Label label_gpi1_latched = new Label(), label_gpi2_latched = new Label(), label_gpi3_latched = new Label(), label_gpi4_latched = new Label(),
                       label_gpi5_latched = new Label(), label_gpi6_latched = new Label(), label_gpi7_latched = new Label(), label_gpi8_latched = new Label();
        /// <summary>
        /// Status borders in column 9, each wrapping the matching status text label as its single
        /// Child.
        /// </summary>
        internal Border status_gpi1 = new Border(), status_gpi2 = new Border(), status_gpi3 = new Border(), status_gpi4 = new Border(),
                        status_gpi5 = new Border(), status_gpi6 = new Border(), status_gpi7 = new Border(), status_gpi8 = new Border();
        internal Label status_gpi1_text = new Label(), status_gpi2_text = new Label(), status_gpi3_text = new Label(), status_gpi4_text = new Label(),
                       status_gpi5_text = new Label(), status_gpi6_text = new Label(), status_gpi7_text = new Label(), status_gpi8_text = new Label();

        // logic output rows
        internal Grid grid_gpo1 = new Grid(), grid_gpo2 = new Grid(), grid_gpo3 = new Grid(), grid_gpo4 = new Grid(),
                      grid_gpo5 = new Grid(), grid_gpo6 = new Grid(), grid_gpo7 = new Grid(), grid_gpo8 = new Grid();
        /// <summary>
        /// Output name labels in column 0. Output control N is passed to BuildGpoRow with index N−1
        /// and placed in grid row N of the outputs grid.
        /// </summary>
        internal Label label_gpo1 = new Label(), label_gpo2 = new Label(), label_gpo3 = new Label(), label_gpo4 = new Label(),
                       label_gpo5 = new Label(), label_gpo6 = new Label(), label_gpo7 = new Label(), label_gpo8 = new Label();
        /// <summary>
        /// Output buttons in column 1, each showing the matching textBlock_gpoN. Their Tag is the
        /// index plus 8, giving 8–15, which never overlaps the input buttons' 0–7.
        /// </summary>
        internal Button button_gpo1 = new Button(), button_gpo2 = new Button(), button_gpo3 = new Button(), button_gpo4 = new Button(),
                        button_gpo5 = new Button(), button_gpo6 = new Button(), button_gpo7 = new Button(), button_gpo8 = new Button();
        internal TextBlock textBlock_gpo1 = new TextBlock(), textBlock_gpo2 = new TextBlock(), textBlock_gpo3 = new TextBlock(), textBlock_gpo4 = new TextBlock(),
                           textBlock_gpo5 = new TextBlock(), textBlock_gpo6 = new TextBlock(), textBlock_gpo7 = new TextBlock(), textBlock_gpo8 = new TextBlock();
        /// <summary>
        /// Host grids for column 2, each overlaying its combo box and text box. The combo boxes are
        /// tagged "oa" plus the index.
        /// </summary>
        internal Grid grid_comboBox_gpo1 = new Grid(), grid_comboBox_gpo2 = new Grid(), grid_comboBox_gpo3 = new Grid(), grid_comboBox_gpo4 = new Grid(),
                      grid_comboBox_gpo5 = new Grid(), grid_comboBox_gpo6 = new Grid(), grid_comboBox_gpo7 = new Grid(), grid_comboBox_gpo8 = new Grid();
        internal ComboBox comboBox_gpo1 = new ComboBox(), comboBox_gpo2 = new ComboBox(), comboBox_gpo3 = new ComboBox(), comboBox_gpo4 = new ComboBox(),
                          comboBox_gpo5 = new ComboBox(), comboBox_gpo6 = new ComboBox(), comboBox_gpo7 = new ComboBox(), comboBox_gpo8 = new ComboBox();
        internal Menu menu_gpo1 = new Menu(), menu_gpo2 = new Menu(), menu_gpo3 = new Menu(), menu_gpo4 = new Menu(),
                      menu_gpo5 = new Menu(), menu_gpo6 = new Menu(), menu_gpo7 = new Menu(), menu_gpo8 = new Menu();
        internal TextBox textBox_gpo1 = new TextBox(), textBox_gpo2 = new TextBox(), textBox_gpo3 = new TextBox(), textBox_gpo4 = new TextBox(),
                         textBox_gpo5 = new TextBox(), textBox_gpo6 = new TextBox(), textBox_gpo7 = new TextBox(), textBox_gpo8 = new TextBox();
        /// <summary>
        /// Output toggles in column 3, tagged "o" plus the index, which is the same Tag as that
        /// channel's stepper.
        /// </summary>
        internal ToggleSwitch.HorizontalToggleSwitch toggle_gpo1_state = new ToggleSwitch.HorizontalToggleSwitch(), toggle_gpo2_state = new ToggleSwitch.HorizontalToggleSwitch(),
                                                     toggle_gpo3_state = new ToggleSwitch.HorizontalToggleSwitch(), toggle_gpo4_state = new ToggleSwitch.HorizontalToggleSwitch(),
                                                     toggle_gpo5_state = new ToggleSwitch.HorizontalToggleSwitch(), toggle_gpo6_state = new ToggleSwitch.HorizontalToggleSwitch(),
                                                     toggle_gpo7_state = new ToggleSwitch.HorizontalToggleSwitch(), toggle_gpo8_state = new ToggleSwitch.HorizontalToggleSwitch();
        /// <summary>
        /// Pulse steppers in column 4, under the Pulse length header. Each one's Spinned event goes
        /// to DoubleUpDown_Spinned, and the shared "o"+index Tag is what separates the channels.
        /// </summary>
        internal Xceed.Wpf.Toolkit.DoubleUpDown stepper_gpo1_pulse = new Xceed.Wpf.Toolkit.DoubleUpDown(), stepper_gpo2_pulse = new Xceed.Wpf.Toolkit.DoubleUpDown(),
                                                stepper_gpo3_pulse = new Xceed.Wpf.Toolkit.DoubleUpDown(), stepper_gpo4_pulse = new Xceed.Wpf.Toolkit.DoubleUpDown(),
                                                stepper_gpo5_pulse = new Xceed.Wpf.Toolkit.DoubleUpDown(), stepper_gpo6_pulse = new Xceed.Wpf.Toolkit.DoubleUpDown(),
                                                stepper_gpo7_pulse = new Xceed.Wpf.Toolkit.DoubleUpDown(), stepper_gpo8_pulse = new Xceed.Wpf.Toolkit.DoubleUpDown();
        /// <summary>
        /// Status borders in column 5, each wrapping its status text label.
        /// </summary>
        internal Border status_gpo1 = new Border(), status_gpo2 = new Border(), status_gpo3 = new Border(), status_gpo4 = new Border(),
                        status_gpo5 = new Border(), status_gpo6 = new Border(), status_gpo7 = new Border(), status_gpo8 = new Border();
        internal Label status_gpo1_text = new Label(), status_gpo2_text = new Label(), status_gpo3_text = new Label(), status_gpo4_text = new Label(),
                       status_gpo5_text = new Label(), status_gpo6_text = new Label(), status_gpo7_text = new Label(), status_gpo8_text = new Label();

        /// <summary>
        /// Builds the main grid with an Auto top row, the gridmain_height middle row and an Auto
        /// bottom row, then sets it as the window Content. Row 0 holds a rectangle and
        /// grid_TopBanner, both wired to TopBanner_MouseDown; the rectangle is added first, so the
        /// banner grid draws over it. Row 1 stacks the inputs grid above the outputs grid in two
        /// equal star rows, and row 2 holds Help and Close. Run it only once per window: a second
        /// run would add the same field controls and row definitions to new grids while they still
        /// belong to the first ones.
        /// </summary>
        public void InitializeComponent()
        {
            Grid mainGrid = new Grid();
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(gridmain_height);
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // top banner, draggable through the background and the banner grid
            Rectangle bannerBackground = new Rectangle();
            bannerBackground.MouseLeftButtonDown += TopBanner_MouseDown;
            AddToGrid(mainGrid, bannerBackground, 0, 0);

            grid_TopBanner.MouseLeftButtonDown += TopBanner_MouseDown;
            AddColumns(grid_TopBanner, 2);
            AddToGrid(grid_TopBanner, label_Title, 0, 0);
            button_Exit.Click += Button_Exit_Click;
            AddToGrid(grid_TopBanner, button_Exit, 0, 1);
            AddToGrid(mainGrid, grid_TopBanner, 0, 0);

            Grid contentGrid = new Grid();
            contentGrid.RowDefinitions.Add(new RowDefinition());
            contentGrid.RowDefinitions.Add(new RowDefinition());
            AddToGrid(contentGrid, BuildInputsGrid(), 0, 0);
            AddToGrid(contentGrid, BuildOutputsGrid(), 1, 0);
            AddToGrid(mainGrid, contentGrid, 1, 0);

            // bottom banner with help and exit buttons
            AddColumns(grid_BottomBanner, 2);
            Button helpButton = new Button { Content = "Help" };
            helpButton.Click += Button_GPIOHelp_Clicked;
            AddToGrid(grid_BottomBanner, helpButton, 0, 0);
            button_exit.Click += Button_Exit_Click;
            AddToGrid(grid_BottomBanner, button_exit, 0, 1);
            AddToGrid(mainGrid, grid_BottomBanner, 2, 0);

            Content = mainGrid;
        }

        /// <summary>
        /// Builds the inputs section: an Auto header row holding the Inputs label, then eight star
        /// rows, the last four taken from the gridrow_gpi5–8 fields. BuildGpiRow builds channel
        /// index i, which is placed in row i+1 so row 0 stays the header.
        /// </summary>
        private Grid BuildInputsGrid()
        {
            Grid inputs = new Grid();
            inputs.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // Rows 1–4, for channels 1–4, are plain star rows that no field keeps.
            for (int i = 0; i < 4; i++)
            {
                inputs.RowDefinitions.Add(new RowDefinition());
            }
            // These must be added after the four rows above so they become rows 5–8, the rows the
            // channel 5–8 grids are placed in.
            inputs.RowDefinitions.Add(gridrow_gpi5);
            inputs.RowDefinitions.Add(gridrow_gpi6);
            inputs.RowDefinitions.Add(gridrow_gpi7);
            inputs.RowDefinitions.Add(gridrow_gpi8);

            AddToGrid(inputs, label_inputs, 0, 0);

            // Index 0 gets Tags 0, "ia0", "in0" and "i0" and lands in row 1.
            AddToGrid(inputs, BuildGpiRow(0, grid_gpi1, label_gpi1, button_gpi1, textBlock_gpi1,
                label_gpi1_active, grid_comboBox_gpi1_active, comboBox_gpi1_active, menu_gpi1_active, textBox_gpi1_active,
                label_gpi1_inactive, grid_comboBox_gpi1_inactive, comboBox_gpi1_inactive, menu_gpi1_inactive, textBox_gpi1_inactive,
                toggle_gpi1_state, checkbox_gpi1, label_gpi1_latched, status_gpi1, status_gpi1_text), 1, 0);
            AddToGrid(inputs, BuildGpiRow(1, grid_gpi2, label_gpi2, button_gpi2, textBlock_gpi2,
                label_gpi2_active, grid_comboBox_gpi2_active, comboBox_gpi2_active, menu_gpi2_active, textBox_gpi2_active,
                label_gpi2_inactive, grid_comboBox_gpi2_inactive, comboBox_gpi2_inactive, menu_gpi2_inactive, textBox_gpi2_inactive,
                toggle_gpi2_state, checkbox_gpi2, label_gpi2_latched, status_gpi2, status_gpi2_text), 2, 0);
            AddToGrid(inputs, BuildGpiRow(2, grid_gpi3, label_gpi3, button_gpi3, textBlock_gpi3,
                label_gpi3_active, grid_comboBox_gpi3_active, comboBox_gpi3_active, menu_gpi3_active, textBox_gpi3_active,
                label_gpi3_inactive, grid_comboBox_gpi3_inactive, comboBox_gpi3_inactive, menu_gpi3_inactive, textBox_gpi3_inactive,
                toggle_gpi3_state, checkbox_gpi3, label_gpi3_latched, status_gpi3, status_gpi3_text), 3, 0);
            AddToGrid(inputs, BuildGpiRow(3, grid_gpi4, label_gpi4, button_gpi4, textBlock_gpi4,
                label_gpi4_active, grid_comboBox_gpi4_active, comboBox_gpi4_active, menu_gpi4_active, textBox_gpi4_active,
                label_gpi4_inactive, grid_comboBox_gpi4_inactive, comboBox_gpi4_inactive, menu_gpi4_inactive, textBox_gpi4_inactive,
                toggle_gpi4_state, checkbox_gpi4, label_gpi4_latched, status_gpi4, status_gpi4_text), 4, 0);
            AddToGrid(inputs, BuildGpiRow(4, grid_gpi5, label_gpi5, button_gpi5, textBlock_gpi5,
                label_gpi5_active, grid_comboBox_gpi5_active, comboBox_gpi5_active, menu_gpi5_active, textBox_gpi5_active,
                label_gpi5_inactive, grid_comboBox_gpi5_inactive, comboBox_gpi5_inactive, menu_gpi5_inactive, textBox_gpi5_inactive,
                toggle_gpi5_state, checkbox_gpi5, label_gpi5_latched, status_gpi5, status_gpi5_text), 5, 0);
            AddToGrid(inputs, BuildGpiRow(5, grid_gpi6, label_gpi6, button_gpi6, textBlock_gpi6,
                label_gpi6_active, grid_comboBox_gpi6_active, comboBox_gpi6_active, menu_gpi6_active, textBox_gpi6_active,
                label_gpi6_inactive, grid_comboBox_gpi6_inactive, comboBox_gpi6_inactive, menu_gpi6_inactive, textBox_gpi6_inactive,
                toggle_gpi6_state, checkbox_gpi6, label_gpi6_latched, status_gpi6, status_gpi6_text), 6, 0);
            AddToGrid(inputs, BuildGpiRow(6, grid_gpi7, label_gpi7, button_gpi7, textBlock_gpi7,
                label_gpi7_active, grid_comboBox_gpi7_active, comboBox_gpi7_active, menu_gpi7_active, textBox_gpi7_active,
                label_gpi7_inactive, grid_comboBox_gpi7_inactive, comboBox_gpi7_inactive, menu_gpi7_inactive, textBox_gpi7_inactive,
                toggle_gpi7_state, checkbox_gpi7, label_gpi7_latched, status_gpi7, status_gpi7_text), 7, 0);
            // Index 7 goes to row 8, the last row defined above; Grid would clamp any higher row
            // number to that last row.
            AddToGrid(inputs, BuildGpiRow(7, grid_gpi8, label_gpi8, button_gpi8, textBlock_gpi8,
                label_gpi8_active, grid_comboBox_gpi8_active, comboBox_gpi8_active, menu_gpi8_active, textBox_gpi8_active,
                label_gpi8_inactive, grid_comboBox_gpi8_inactive, comboBox_gpi8_inactive, menu_gpi8_inactive, textBox_gpi8_inactive,
                toggle_gpi8_state, checkbox_gpi8, label_gpi8_latched, status_gpi8, status_gpi8_text), 8, 0);

            return inputs;
        }

        /// <summary>
        /// Builds the outputs section the same way as the inputs. The difference is that row 0
        /// holds a six-column header instead of a single label, and BuildGpoRow builds the channel
        /// rows.
        /// </summary>
        private Grid BuildOutputsGrid()
        {
            Grid outputs = new Grid();
            outputs.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            for (int i = 0; i < 4; i++)
            {
                outputs.RowDefinitions.Add(new RowDefinition());
            }
            outputs.RowDefinitions.Add(gridrow_gpo5);
            outputs.RowDefinitions.Add(gridrow_gpo6);
            outputs.RowDefinitions.Add(gridrow_gpo7);
            outputs.RowDefinitions.Add(gridrow_gpo8);

            // The header uses six equal columns, the same count as each output row, so at equal
            // widths its labels line up with the row columns below.
            Grid header = new Grid();
            AddColumns(header, 6);
            AddToGrid(header, label_outputs, 0, 0);
            AddToGrid(header, label_gpo_mode, 0, 2);
            AddToGrid(header, label_gpo_duration, 0, 4);
            AddToGrid(header, label_gpo_ms, 0, 5);
            AddToGrid(outputs, header, 0, 0);

            // Index 0 gets button Tag 8, combo Tag "oa0" and toggle and stepper Tag "o0", and
            // lands in row 1.
            AddToGrid(outputs, BuildGpoRow(0, grid_gpo1, label_gpo1, button_gpo1, textBlock_gpo1, grid_comboBox_gpo1, comboBox_gpo1, menu_gpo1, textBox_gpo1,
                toggle_gpo1_state, stepper_gpo1_pulse, status_gpo1, status_gpo1_text), 1, 0);
            AddToGrid(outputs, BuildGpoRow(1, grid_gpo2, label_gpo2, button_gpo2, textBlock_gpo2, grid_comboBox_gpo2, comboBox_gpo2, menu_gpo2, textBox_gpo2,
                toggle_gpo2_state, stepper_gpo2_pulse, status_gpo2, status_gpo2_text), 2, 0);
            AddToGrid(outputs, BuildGpoRow(2, grid_gpo3, label_gpo3, button_gpo3, textBlock_gpo3, grid_comboBox_gpo3, comboBox_gpo3, menu_gpo3, textBox_gpo3,
                toggle_gpo3_state, stepper_gpo3_pulse, status_gpo3, status_gpo3_text), 3, 0);
            AddToGrid(outputs, BuildGpoRow(3, grid_gpo4, label_gpo4, button_gpo4, textBlock_gpo4, grid_comboBox_gpo4, comboBox_gpo4, menu_gpo4, textBox_gpo4,
                toggle_gpo4_state, stepper_gpo4_pulse, status_gpo4, status_gpo4_text), 4, 0);
            AddToGrid(outputs, BuildGpoRow(4, grid_gpo5, label_gpo5, button_gpo5, textBlock_gpo5, grid_comboBox_gpo5, comboBox_gpo5, menu_gpo5, textBox_gpo5,
                toggle_gpo5_state, stepper_gpo5_pulse, status_gpo5, status_gpo5_text), 5, 0);
            AddToGrid(outputs, BuildGpoRow(5, grid_gpo6, label_gpo6, button_gpo6, textBlock_gpo6, grid_comboBox_gpo6, comboBox_gpo6, menu_gpo6, textBox_gpo6,
                toggle_gpo6_state, stepper_gpo6_pulse, status_gpo6, status_gpo6_text), 6, 0);
            AddToGrid(outputs, BuildGpoRow(6, grid_gpo7, label_gpo7, button_gpo7, textBlock_gpo7, grid_comboBox_gpo7, comboBox_gpo7, menu_gpo7, textBox_gpo7,
                toggle_gpo7_state, stepper_gpo7_pulse, status_gpo7, status_gpo7_text), 7, 0);
            AddToGrid(outputs, BuildGpoRow(7, grid_gpo8, label_gpo8, button_gpo8, textBlock_gpo8, grid_comboBox_gpo8, comboBox_gpo8, menu_gpo8, textBox_gpo8,
                toggle_gpo8_state, stepper_gpo8_pulse, status_gpo8, status_gpo8_text), 8, 0);

            return outputs;
        }

        /// <summary>
        /// Lays one input channel across ten equal columns: name, button, Active label, active
        /// combo cell, Inactive label, inactive combo cell, toggle, check box, latched label and
        /// status. It tags the interactive controls with the zero-based index so one set of
        /// handlers can serve all eight channels. It returns the same row grid it was given and is
        /// static because it uses no instance state.
        /// </summary>
        private static Grid BuildGpiRow(int index, Grid row, Label name, Button button, TextBlock buttonText,
            Label activeLabel, Grid activeGrid, ComboBox activeComboBox, Menu activeMenu, TextBox activeTextBox,
            Label inactiveLabel, Grid inactiveGrid, ComboBox inactiveComboBox, Menu inactiveMenu, TextBox inactiveTextBox,
            ToggleSwitch.HorizontalToggleSwitch toggle, CheckBox checkBox, Label latchedLabel, Border status, Label statusText)
        {
            AddColumns(row, 10);
            // The handlers read the pin from these Tags and the check box Name.
            button.Tag = index;
            // The prefixes keep the two combo boxes apart: for index 5 the active one gets "ia5"
            // and the inactive one "in5", while the toggle gets "i5".
            activeComboBox.Tag = "ia" + index;
            inactiveComboBox.Tag = "in" + index;
            toggle.Tag = "i" + index;
            checkBox.Tag = index;
            // The index is zero-based but the name is one-based, so index 0 gives "checkbox_gpi1".
            checkBox.Name = "checkbox_gpi" + (index + 1);
            AddToGrid(row, name, 0, 0);
            // The TextBlock becomes the button content, so later changes to the textBlock field
            // show on the button.
            button.Content = buttonText;
            AddToGrid(row, button, 0, 1);
            activeLabel.Content = "Active";
            AddToGrid(row, activeLabel, 0, 2);
            AddToGrid(row, BuildComboBoxGrid(activeGrid, activeComboBox, activeMenu, activeTextBox), 0, 3);
            inactiveLabel.Content = "Inactive";
            AddToGrid(row, inactiveLabel, 0, 4);
            AddToGrid(row, BuildComboBoxGrid(inactiveGrid, inactiveComboBox, inactiveMenu, inactiveTextBox), 0, 5);
            AddToGrid(row, toggle, 0, 6);
            AddToGrid(row, checkBox, 0, 7);
            AddToGrid(row, latchedLabel, 0, 8);
            // The status label becomes the Border's only child, and the Border, not the label, is
            // placed in the grid.
            status.Child = statusText;
            AddToGrid(row, status, 0, 9);
            return row;
        }

        /// <summary>
        /// Lays one output channel across six columns: name, button, combo cell, toggle, pulse
        /// stepper and status. Unlike BuildGpiRow it is an instance method, because it subscribes
        /// the instance handler DoubleUpDown_Spinned.
        /// </summary>
        private Grid BuildGpoRow(int index, Grid row, Label name, Button button, TextBlock buttonText,
            Grid comboGrid, ComboBox comboBox, Menu menu, TextBox textBox,
            ToggleSwitch.HorizontalToggleSwitch toggle, Xceed.Wpf.Toolkit.DoubleUpDown stepper, Border status, Label statusText)
        {
            AddColumns(row, 6);
            // Offsetting by 8 moves output buttons to Tags 8–15, after the input buttons' 0–7;
            // index 3, for example, gives 11. A handler that reads the Tag can therefore tell an
            // output button from an input one.
            button.Tag = index + 8;
            comboBox.Tag = "oa" + index;
            // A channel's toggle and stepper share the same Tag, for example "o2" for index 2.
            toggle.Tag = stepper.Tag = "o" + index;
            AddToGrid(row, name, 0, 0);
            button.Content = buttonText;
            AddToGrid(row, button, 0, 1);
            AddToGrid(row, BuildComboBoxGrid(comboGrid, comboBox, menu, textBox), 0, 2);
            AddToGrid(row, toggle, 0, 3);
            // Each call subscribes once, so building the same stepper into a row twice would
            // attach the handler twice.
            stepper.Spinned += DoubleUpDown_Spinned;
            AddToGrid(row, stepper, 0, 4);
            status.Child = statusText;
            AddToGrid(row, status, 0, 5);
            return row;
        }

        // the combo box (holding its menu, so a menu item finds the combo box Tag) and its text box share one cell
        private static Grid BuildComboBoxGrid(Grid grid, ComboBox comboBox, Menu menu, TextBox textBox)
        {
            // No row or column is set, so both children sit in cell 0,0 of the one-cell grid, and
            // the text box, added second, is drawn over the combo box.
            grid.Children.Add(comboBox);
            comboBox.Items.Add(menu);
            grid.Children.Add(textBox);
            return grid;
        }

        /// <summary>
        /// Appends count equal star columns; a count of 0 or less adds none. Each call appends, so
        /// calling it twice on one grid doubles the columns.
        /// </summary>
        private static void AddColumns(Grid grid, int count)
        {
            for (int i = 0; i < count; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }
        }

        /// <summary>
        /// Sets Grid.Row and Grid.Column on the child, then appends it to the parent's children, so
        /// later children draw over earlier ones in the same cell. Row and column are not checked
        /// against the defined rows and columns; Grid clamps out-of-range values to the last one.
        /// </summary>
        private static void AddToGrid(Grid parent, UIElement child, int row, int column)
        {
            Grid.SetRow(child, row);
            Grid.SetColumn(child, column);
            parent.Children.Add(child);
        }
    }

    /// <summary>
    /// Plain settable property holder with no logic. Height and FontWeight are strings rather than
    /// numeric or font types, so any code using them must convert them, and members that are never
    /// set stay null or false.
    /// </summary>
    public class Combobox_data
    {
        public string Name { get; set; }
        public string Height { get; set; }
        public string FontWeight { get; set; }
        public bool IsSelectable { get; set; }
    }
}
