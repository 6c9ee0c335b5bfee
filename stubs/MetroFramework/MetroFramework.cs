// Stand-in for the MetroFramework WinForms controls, which NuGet does not serve: the members the program's forms use,
// on plain WinForms. Tiles and buttons click, labels and combo boxes show their items, the grid shows and edits rows,
// MetroMessageBox shows a message box; styles and themes only colour the tiles.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroColorStyle { Default, Black, White, Silver, Blue, Green, Lime, Teal, Orange, Brown, Pink, Magenta, Purple, Red, Yellow }

    public enum MetroThemeStyle { Default, Light, Dark }

    public enum MetroTileTextWeight { Light, Regular, Bold }

    public static class MetroColors
    {
        public static Color Of(MetroColorStyle style)
        {
            switch (style)
            {
                case MetroColorStyle.Black: return Color.Black;
                case MetroColorStyle.White: return Color.White;
                case MetroColorStyle.Silver: return Color.Silver;
                case MetroColorStyle.Blue: return Color.FromArgb(0, 174, 219);
                case MetroColorStyle.Lime: return Color.FromArgb(142, 188, 0);
                case MetroColorStyle.Teal: return Color.FromArgb(0, 170, 173);
                case MetroColorStyle.Orange: return Color.FromArgb(243, 119, 53);
                case MetroColorStyle.Brown: return Color.FromArgb(165, 81, 0);
                case MetroColorStyle.Pink: return Color.FromArgb(231, 113, 189);
                case MetroColorStyle.Magenta: return Color.FromArgb(255, 0, 148);
                case MetroColorStyle.Purple: return Color.FromArgb(124, 65, 153);
                case MetroColorStyle.Red: return Color.FromArgb(209, 17, 65);
                case MetroColorStyle.Yellow: return Color.FromArgb(255, 196, 37);
                default: return Color.FromArgb(0, 177, 89);
            }
        }
    }

    /// <summary>
    /// Shows a standard Windows message box, whereas MetroFramework's MetroMessageBox draws its own
    /// styled panel across the owner form.
    /// </summary>
    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, message, title, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string message, string title)
        {
            return MessageBox.Show(owner, message, title);
        }
    }
}

namespace MetroFramework.Components
{
    /// <summary>
    /// Style, Theme and Owner are only stored, and BeginInit and EndInit do nothing; in
    /// MetroFramework the manager applies its style and theme to the owner form and its controls.
    /// </summary>
    public class MetroStyleManager : Component, ISupportInitialize
    {
        public MetroStyleManager() { }

        public MetroStyleManager(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public Form Owner { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace MetroFramework.Forms
{
    public enum MetroFormShadowType { None, Flat, DropShadow, SystemShadow, AeroShadow }

    public class MetroForm : Form
    {
        private bool resizable = true;

        public MetroForm()
        {
            StartPosition = FormStartPosition.CenterScreen;
        }

        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroFormShadowType ShadowType { get; set; }
        public Components.MetroStyleManager StyleManager { get; set; }

        /// <summary>
        /// Resizable here switches the standard window border, whereas MetroForm in MetroFramework
        /// has no Windows border and handles resizing itself.
        /// </summary>
        public bool Resizable
        {
            get { return resizable; }
            set
            {
                resizable = value;
                FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
                MaximizeBox = value;
            }
        }
    }
}

namespace MetroFramework.Controls
{
    public class MetroTile : Button
    {
        private MetroColorStyle style = MetroColorStyle.Default;
        private bool useCustomBackColor;

        public MetroTile()
        {
            FlatStyle = FlatStyle.Flat;
            ForeColor = Color.White;
            TextAlign = ContentAlignment.BottomLeft;
            BackColor = MetroColors.Of(style);
        }

        public MetroColorStyle Style
        {
            get { return style; }
            set { style = value; if (!useCustomBackColor) BackColor = MetroColors.Of(value); }
        }

        public bool UseCustomBackColor
        {
            get { return useCustomBackColor; }
            set { useCustomBackColor = value; }
        }

        public MetroThemeStyle Theme { get; set; }
        public Control ActiveControl { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }

        /// <summary>
        /// Light is set and read back as Regular here, while MetroFramework keeps the chosen
        /// weight.
        /// </summary>
        public MetroTileTextWeight TileTextFontWeight
        {
            get { return Font.Bold ? MetroTileTextWeight.Bold : MetroTileTextWeight.Regular; }
            set { Font = new Font(Font, value == MetroTileTextWeight.Bold ? FontStyle.Bold : FontStyle.Regular); }
        }
    }

    public class MetroButton : Button
    {
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
    }

    public class MetroLabel : Label
    {
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
    }

    public class MetroComboBox : ComboBox
    {
        public MetroComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public bool UseSelectable { get; set; }
    }

    public class MetroTextBox : TextBox
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroCheckBox : CheckBox
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroDateTime : DateTimePicker
    {
    }

    public class MetroTabControl : TabControl
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroTabPage : TabPage
    {
    }

    public class MetroGrid : DataGridView
    {
        public MetroGrid()
        {
            AllowUserToResizeRows = false;
            BackgroundColor = Color.White;
            BorderStyle = BorderStyle.None;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }
    }
}
