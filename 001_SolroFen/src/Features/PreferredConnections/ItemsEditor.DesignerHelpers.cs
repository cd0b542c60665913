/*
 * Wraps single WinForms property assignments and calls in internal static methods. The methods
 * take their targets as object and cast them to the needed control, column, tool strip or resource
 * type. A wrong type throws InvalidCastException, and a null target throws NullReferenceException
 * once the cast member is used. Typed values such as Size, Color and enums are passed as they are,
 * while strings, fonts, images and item arrays come in as object and are cast too. Some getters
 * hand back collections or images that can be passed straight into the setters and add methods
 * beside them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using SolroFen.Settings;

#pragma warning disable IDE1006 // Naming Styles

namespace SolroFen.Features.PreferredConnections
{
#pragma warning restore IDE1006 // Naming Styles

    public partial class ItemsEditor : UserControl, ISettingsEditor, ISupportPersistState
    {
        /// <summary>
        /// Has the same body as SetOwnSize; either one sets Control.Size.
        /// </summary>
        internal static void SetControlSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        internal static void SetTabIndex(object control, int tabIndex)
        {
            ((Control)control).TabIndex = tabIndex;
        }

        /// <summary>
        /// With any mode other than None or NotSet, the grid works out the column width itself, so
        /// a value from SetColumnWidth can be overridden.
        /// </summary>
        internal static void SetColumnAutoSizeMode(object column, DataGridViewAutoSizeColumnMode mode)
        {
            ((DataGridViewColumn)column).AutoSizeMode = mode;
        }

        /// <summary>
        /// The grid matches this name against a property of each bound item to fill the column's
        /// cells; a (string) cast of null passes null through.
        /// </summary>
        internal static void SetColumnDataPropertyName(object column, object propertyName)
        {
            ((DataGridViewColumn)column).DataPropertyName = (string)propertyName;
        }

        internal static void SetColumnHeaderText(object column, object headerText)
        {
            ((DataGridViewColumn)column).HeaderText = (string)headerText;
        }

        internal static void SetColumnName(object column, object name)
        {
            ((DataGridViewColumn)column).Name = (string)name;
        }

        /// <summary>
        /// Takes a DataGridViewBand, so it works for a DataGridViewRow as well as a column.
        /// </summary>
        internal static void SetBandReadOnly(object band, bool readOnly)
        {
            ((DataGridViewBand)band).ReadOnly = readOnly;
        }

        internal static void SetColumnWidth(object column, int width)
        {
            ((DataGridViewColumn)column).Width = width;
        }

        /// <summary>
        /// Returns the live Control.ControlCollection, which is the type AddControl casts its first
        /// argument back to; GetOwnControls does the same.
        /// </summary>
        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        /// <summary>
        /// An anchored control keeps its distance to the named parent edges when the parent is
        /// resized; anchoring opposite edges makes it stretch.
        /// </summary>
        internal static void SetAnchor(object control, AnchorStyles anchor)
        {
            ((Control)control).Anchor = anchor;
        }

        /// <summary>
        /// SystemColors.Info is the system tooltip background, so it follows the user's color
        /// scheme.
        /// </summary>
        internal static Color GetInfoColor()
        {
            return SystemColors.Info;
        }

        internal static void SetBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static void SetLabelBorderStyle(object label, BorderStyle borderStyle)
        {
            ((Label)label).BorderStyle = borderStyle;
        }

        /// <summary>
        /// A control with no Font of its own takes its parent's, so setting it on a container also
        /// changes children that have not set one.
        /// </summary>
        internal static void SetFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static void SetNavigatorAddNewItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).AddNewItem = (ToolStripItem)item;
        }

        /// <summary>
        /// Links every navigator item assigned through the SetNavigator methods to this
        /// BindingSource; the position and count items then show its Position and Count.
        /// </summary>
        internal static void SetNavigatorBindingSource(object navigator, object bindingSource)
        {
            ((BindingNavigator)navigator).BindingSource = (BindingSource)bindingSource;
        }

        internal static void SetNavigatorCountItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).CountItem = (ToolStripItem)item;
        }

        internal static void SetNavigatorDeleteItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).DeleteItem = (ToolStripItem)item;
        }

        /// <summary>
        /// Sets Visible or Hidden for the drag handle at the strip's leading edge.
        /// </summary>
        internal static void SetGripStyle(object toolStrip, ToolStripGripStyle gripStyle)
        {
            ((ToolStrip)toolStrip).GripStyle = gripStyle;
        }

        /// <summary>
        /// Item images are scaled to this size when the item's ImageScaling is SizeToFit.
        /// </summary>
        internal static void SetImageScalingSize(object toolStrip, Size size)
        {
            ((ToolStrip)toolStrip).ImageScalingSize = size;
        }

        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// Array covariance lets a ToolStripButton[] or other derived array pass the
        /// ToolStripItem[] cast; any null element is rejected by AddRange.
        /// </summary>
        internal static void AddToolStripItems(object items, object newItems)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
        }

        internal static void SetNavigatorMoveFirstItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).MoveFirstItem = (ToolStripItem)item;
        }

        internal static void SetNavigatorMoveLastItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).MoveLastItem = (ToolStripItem)item;
        }

        internal static void SetNavigatorMoveNextItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).MoveNextItem = (ToolStripItem)item;
        }

        internal static void SetNavigatorMovePreviousItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).MovePreviousItem = (ToolStripItem)item;
        }

        internal static void SetNavigatorPositionItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).PositionItem = (ToolStripItem)item;
        }

        internal static void SetItemDisplayStyle(object item, ToolStripItemDisplayStyle displayStyle)
        {
            ((ToolStripItem)item).DisplayStyle = displayStyle;
        }

        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has that name, so the caller
        /// gets null and not an exception.
        /// </summary>
        internal static object GetResourceObject(object resources, object name)
        {
            return ((ResourceManager)resources).GetObject((string)name);
        }

        internal static void SetItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        internal static void SetItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        /// <summary>
        /// When the item's RightToLeft is Yes, this flips the image horizontally.
        /// </summary>
        internal static void SetItemRightToLeftAutoMirrorImage(object item, bool mirror)
        {
            ((ToolStripItem)item).RightToLeftAutoMirrorImage = mirror;
        }

        internal static void SetItemSize(object item, Size size)
        {
            ((ToolStripItem)item).Size = size;
        }

        internal static void SetItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        internal static object GetDuplicateImage()
        {
            return Properties.Resources.Duplicate;
        }

        internal static Color GetMagentaColor()
        {
            return Color.Magenta;
        }

        /// <summary>
        /// Pixels of this color in the item's image are drawn transparent, so passing
        /// GetMagentaColor() makes magenta-keyed icons show the strip background.
        /// </summary>
        internal static void SetItemImageTransparentColor(object item, Color color)
        {
            ((ToolStripItem)item).ImageTransparentColor = color;
        }

        internal static object GetToClipboardImage()
        {
            return Properties.Resources.ToClipboard;
        }

        internal static object GetUpImage()
        {
            return Properties.Resources.Up;
        }

        internal static object GetDownImage()
        {
            return Properties.Resources.Down;
        }

        internal static void SetAutoSize(object control, bool autoSize)
        {
            ((Control)control).AutoSize = autoSize;
        }

        /// <summary>
        /// TextBoxBase covers both TextBox and RichTextBox.
        /// </summary>
        internal static void SetTextBoxReadOnly(object textBox, bool readOnly)
        {
            ((TextBoxBase)textBox).ReadOnly = readOnly;
        }

        internal static void SetTextBoxMultiline(object textBox, bool multiline)
        {
            ((TextBoxBase)textBox).Multiline = multiline;
        }

        /// <summary>
        /// ListControl covers ComboBox and ListBox; when enabled, items are shown through the
        /// Format event and FormatString.
        /// </summary>
        internal static void SetFormattingEnabled(object listControl, bool enabled)
        {
            ((ListControl)listControl).FormattingEnabled = enabled;
        }

        internal static void SetPictureBoxBorderStyle(object pictureBox, BorderStyle borderStyle)
        {
            ((PictureBox)pictureBox).BorderStyle = borderStyle;
        }

        internal static void SetPictureBoxTabIndex(object pictureBox, int tabIndex)
        {
            ((PictureBox)pictureBox).TabIndex = tabIndex;
        }

        internal static void SetPictureBoxTabStop(object pictureBox, bool tabStop)
        {
            ((PictureBox)pictureBox).TabStop = tabStop;
        }

        /// <summary>
        /// ButtonBase covers Button, CheckBox and RadioButton.
        /// </summary>
        internal static void SetUseVisualStyleBackColor(object button, bool useVisualStyle)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = useVisualStyle;
        }

        internal static void SetPadding(object control, Padding padding)
        {
            ((Control)control).Padding = padding;
        }

        internal static void SetGroupBoxTabStop(object groupBox, bool tabStop)
        {
            ((GroupBox)groupBox).TabStop = tabStop;
        }

        internal static void SetLinkLabelTabStop(object linkLabel, bool tabStop)
        {
            ((LinkLabel)linkLabel).TabStop = tabStop;
        }

        /// <summary>
        /// If the new maximum is below Minimum, Minimum is lowered to match, and Value is brought
        /// back into the new range.
        /// </summary>
        internal static void SetNumericMaximum(object numericUpDown, decimal maximum)
        {
            ((NumericUpDown)numericUpDown).Maximum = maximum;
        }

        internal static void SetRadioButtonTabStop(object radioButton, bool tabStop)
        {
            ((RadioButton)radioButton).TabStop = tabStop;
        }

        /// <summary>
        /// Sets the baseline for scaling: with dimensions 6 by 13 and a runtime font measuring 12
        /// by 26, the container and its children scale by 2.
        /// </summary>
        internal static void SetAutoScaleDimensions(object container, SizeF dimensions)
        {
            ((ContainerControl)container).AutoScaleDimensions = dimensions;
        }

        /// <summary>
        /// Chooses whether the scale factor from AutoScaleDimensions comes from the font, the
        /// screen DPI or nothing.
        /// </summary>
        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static object GetOwnControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetMargin(object control, Padding margin)
        {
            ((Control)control).Margin = margin;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetOwnSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        /// <summary>
        /// Closes a batch started with ISupportInitialize.BeginInit, letting a component such as a
        /// DataGridView or BindingSource apply settings it held back during setup.
        /// </summary>
        internal static void EndInit(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Undoes one SuspendLayout; passing true runs any layout that was put off while suspended.
        /// ResumeOwnLayout has the same body.
        /// </summary>
        internal static void ResumeChildLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Runs layout at once, whether or not any change is pending.
        /// </summary>
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void ResumeOwnLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }
    }
}
