/*
 * Seeds the package's "_Validation" table with the column rules the editor knows, so that every
 * column of every listed table gets a row giving its nullability, numeric bounds, foreign-key
 * target, string category, allowed value set and description. A single private static method does
 * all the work. It asks the Form1 instance for the table once and then appends rows one after
 * another, with no branching, loop or return value. The only shared state is that table object,
 * which the form owns and this method only adds to. Related tables sit together, and repeated
 * shapes (the six sequence tables, the dialog geometry columns, the ODBC tables) use identical
 * values so the same kind of column is judged the same way everywhere.
 */
using System;
using System.Collections.Generic;

namespace IxtaBex
{
    /// <summary>
    /// Holds the built-in defaults the editor uses to seed a package database. The only member here
    /// writes the standard column definitions into the validation table.
    /// </summary>
    public partial class DefaultValues
    {
        /// <summary>
        /// Appends one validation row for every known column of every known table. Each row's
        /// values are passed in this order: Table, Column, Nullable, MinValue, MaxValue, KeyTable,
        /// KeyColumn, Category, Set, Description. That order has to match the column order of the
        /// "_Validation" table, because Rows.Add assigns its values by position and not by name.
        /// Nothing here checks for rows that already exist, so running this against a table that is
        /// already filled appends a second copy of every definition.
        /// </summary>
        private static void defaultValidationTable(Form1 form1)
        {            
            // Every row below goes into whatever table this returns under the name "_Validation".
            // The table's own definition is listed among the rows further down, so the table
            // describes itself.
            Table v = form1.getTable("_Validation");     
            // A string field with nothing to say gets an empty string, for KeyTable, Category and
            // Set, which setForNewProject then makes null as the package stores it. A numeric field
            // with nothing to say gets null, for MinValue, MaxValue and KeyColumn.
            v.Rows.Add("_Required", "Table", "N", null, null, "", null, "Identifier", "", "Name of table");
            // Table and Value are both marked N, so a _Required entry must name a table and give a
            // value. Value is held only to Text; the KeyCount description below is what says how
            // that string is read.
            v.Rows.Add("_Required", "Value", "N", null, null, "", null, "Text", "", "Required value");
            // KeyCount is limited to 1 through 32, the same range allowed for KeyColumn further
            // down. A key-column index therefore can never point past the largest key count.
            v.Rows.Add("_Required", "KeyCount", "N", 1, 32, "", null, "", "", "Number of primary keys (determines how to parse value string)");
            // Description is the one nullable column of _Required, so an entry may leave it empty
            // while Table, Value and KeyCount stay mandatory.
            v.Rows.Add("_Required", "Description", "Y", null, null, "", null, "Text", "", "Description of required value");
            // The N flag is what backs the "Never null" in the description. No bounds, set or key
            // target are given, so beyond that the value is held only to the Text category.
            v.Rows.Add("Property", "Value", "N", null, null, "", null, "Text", "", "String value for property.  Never null or empty.");
            // The uppercase naming in the description is not enforced here, because the category
            // is Identifier and not UpperCase, so a lower-case property name passes these rules.
            // Compare Feature.Directory_ further down, which does use UpperCase.
            v.Rows.Add("Property", "Property", "N", null, null, "", null, "Identifier", "", "Name of property, uppercase if settable by launcher or loader.");
            // Text is nullable while Key below is not, so a UIText entry can exist with a key and
            // no localized string.
            v.Rows.Add("UIText", "Text", "Y", null, null, "", null, "Text", "", "The localized version of the string.");
            v.Rows.Add("UIText", "Key", "N", null, null, "", null, "Identifier", "", "A unique key that identifies the particular string.");
            // Both Description and Template of ActionText are nullable, so an action can be listed
            // with neither text; only the Action name below is required.
            v.Rows.Add("ActionText", "Description", "Y", null, null, "", null, "Text", "", "Localized description displayed in progress dialog and log when action is executing.");
            // Template is a separate entry from Text on the Category set further down.
            // Error.Message below uses it too, so both columns are held to the same template rule.
            v.Rows.Add("ActionText", "Template", "Y", null, null, "", null, "Template", "", "Optional localized format template used to format action data records for display during action execution.");
            // Action has no KeyTable, so the described name is not linked to any sequence table or
            // to CustomAction; any Identifier passes.
            v.Rows.Add("ActionText", "Action", "N", null, null, "", null, "Identifier", "", "Name of action to be described.");
            // Paths (plural) and Path are two distinct entries on the Category set. This column
            // uses the plural form because it holds a delimited list rather than one path.
            v.Rows.Add("BindImage", "Path", "Y", null, null, "", null, "Paths", "", "A list of ;  delimited paths that represent the paths to be searched for the import DLLS. The list is usually a list of properties each enclosed within square brackets [] .");
            // A foreign key names its target table in KeyTable and gives a 1-based position among
            // that table's key columns in KeyColumn. Here the value 1 points at the first key
            // column of File.
            v.Rows.Add("BindImage", "File_", "N", null, null, "File", 1, "Identifier", "", "The index into the File table. This must be an executable file.");
            // Property has no KeyTable, so the property named here is not checked against the
            // Property table; only its Identifier form is.
            v.Rows.Add("AppSearch", "Property", "N", null, null, "", null, "Identifier", "", "The property associated with a Signature");
            // KeyTable may list several tables separated by semicolons. The value can then point
            // into any of the five locator or signature tables, and KeyColumn 1 applies to each of
            // them.
            v.Rows.Add("AppSearch", "Signature_", "N", null, null, "Signature;RegLocator;IniLocator;DrLocator;CompLocator", 1, "Identifier", "", "The Signature_ represents a unique file signature and is also the foreign key in the Signature,  RegLocator, IniLocator, CompLocator and the DrLocator tables.");
            // CCPSearch repeats the AppSearch.Signature_ row field for field, including the
            // five-table KeyTable string. If the list of locator tables changes, both rows need
            // the same edit, or the two searches would accept different targets.
            v.Rows.Add("CCPSearch", "Signature_", "N", null, null, "Signature;RegLocator;IniLocator;DrLocator;CompLocator", 1, "Identifier", "", "The Signature_ represents a unique file signature and is also the foreign key in the Signature,  RegLocator, IniLocator, CompLocator and the DrLocator tables.");
            // Action is an Identifier with no KeyTable. Nothing in this row ties the name to the
            // CustomAction table or to the names in AddActionForm.Actions, so only the Identifier
            // category is checked.
            v.Rows.Add("AdminExecuteSequence", "Action", "N", null, null, "", null, "Identifier", "", "Name of action to invoke, either in the engine or the handler DLL.");
            // Condition is nullable, so a sequence row may carry no condition at all; a value that
            // is given is held to the Condition category.
            v.Rows.Add("AdminExecuteSequence", "Condition", "Y", null, null, "", null, "Condition", "", "Optional expression which skips the action if evaluates to expFalse.If the expression syntax is invalid, the engine will terminate, returning iesBadActionData.");
            // The sequence range starts at -4, so a few negative values are valid alongside the
            // usual non-negative sort numbers. The column is nullable because a blank sequence
            // suppresses the action. The same bounds are repeated for every other sequence table
            // below, and they should stay in step with one another.
            v.Rows.Add("AdminExecuteSequence", "Sequence", "Y", -4, 32767, "", null, "", "", "Number that determines the sort order in which the actions are to be executed.  Leave blank to suppress action.");
            // Condition.Condition is nullable here, while LaunchCondition.Condition and
            // ControlCondition.Condition further down are marked N.
            v.Rows.Add("Condition", "Condition", "Y", null, null, "", null, "Condition", "", "Expression evaluated to determine if Level in the Feature table is to change.");
            // Together with Level below, this row ties each condition to one feature through the
            // first key column of Feature, and it is marked N so the link cannot be left out.
            v.Rows.Add("Condition", "Feature_", "N", null, null, "Feature", 1, "Identifier", "", "Reference to a Feature entry in Feature table.");
            // Level 0 falls inside the allowed range. The Feature.Level description states that
            // level 0 disables an item.
            v.Rows.Add("Condition", "Level", "N", 0, 32767, "", null, "", "", "New selection Level to set in Feature table if Condition evaluates to TRUE.");
            // The AdminUISequence rows copy the Action, Condition and Sequence values of
            // AdminExecuteSequence exactly, differing only in the table name.
            v.Rows.Add("AdminUISequence", "Action", "N", null, null, "", null, "Identifier", "", "Name of action to invoke, either in the engine or the handler DLL.");
            v.Rows.Add("AdminUISequence", "Condition", "Y", null, null, "", null, "Condition", "", "Optional expression which skips the action if evaluates to expFalse.If the expression syntax is invalid, the engine will terminate, returning iesBadActionData.");
            v.Rows.Add("AdminUISequence", "Sequence", "Y", -4, 32767, "", null, "", "", "Number that determines the sort order in which the actions are to be executed.  Leave blank to suppress action.");
            // AdvtExecuteSequence is the third of six sequence tables described with the same
            // three rows. The others are AdminExecuteSequence, AdminUISequence,
            // InstallExecuteSequence, InstallUISequence and AdvtUISequence.
            v.Rows.Add("AdvtExecuteSequence", "Action", "N", null, null, "", null, "Identifier", "", "Name of action to invoke, either in the engine or the handler DLL.");
            v.Rows.Add("AdvtExecuteSequence", "Condition", "Y", null, null, "", null, "Condition", "", "Optional expression which skips the action if evaluates to expFalse.If the expression syntax is invalid, the engine will terminate, returning iesBadActionData.");
            v.Rows.Add("AdvtExecuteSequence", "Sequence", "Y", -4, 32767, "", null, "", "", "Number that determines the sort order in which the actions are to be executed.  Leave blank to suppress action.");
            // Binary and Icon further down use the same pair of rows: an Identifier name and a
            // Binary data column, both marked N, so an entry cannot be stored without its data.
            v.Rows.Add("Binary", "Name", "N", null, null, "", null, "Identifier", "", "Unique key identifying the binary data.");
            v.Rows.Add("Binary", "Data", "N", null, null, "", null, "Binary", "", "The unformatted binary data.");
            // CheckBox.Value is Formatted and nullable, while Property below is an Identifier
            // marked N. A checkbox entry therefore always names its property but may leave its
            // value empty.
            v.Rows.Add("CheckBox", "Value", "Y", null, null, "", null, "Formatted", "", "The value string associated with the item.");
            v.Rows.Add("CheckBox", "Property", "N", null, null, "", null, "Identifier", "", "A named property to be tied to the item.");
            // Type is an Identifier with no Set, so any identifier is accepted as a control type;
            // these rows hold no closed list of control kinds.
            v.Rows.Add("Control", "Type", "N", null, null, "", null, "Identifier", "", "The type of the control.");
            // Property is nullable, so controls that are not tied to a property are allowed. When
            // given, it has no KeyTable and is not checked against the Property table.
            v.Rows.Add("Control", "Property", "Y", null, null, "", null, "Identifier", "", "The name of a defined property to be linked to this control. ");
            // The uniqueness rule in the description (unique per dialog, repeatable across
            // dialogs) is not expressed by this row, which only requires an Identifier.
            v.Rows.Add("Control", "Control", "N", null, null, "", null, "Identifier", "", "Name of the control. This name must be unique within a dialog, but can repeat on different dialogs. ");
            // Dialog_ is marked N, so every control must belong to a dialog, and the name must
            // match the first key column of Dialog.
            v.Rows.Add("Control", "Dialog_", "N", null, null, "Dialog", 1, "Identifier", "", "External key to the Dialog table, name of the dialog.");
            // X, Y, Width and Height all share the range 0 through 32767, the largest signed
            // 16-bit value. A negative coordinate or size fails, while 0 passes. The same four
            // ranges are repeated for RadioButton and BBControl below.
            v.Rows.Add("Control", "X", "N", 0, 32767, "", null, "", "", "Horizontal coordinate of the upper left corner of the bounding rectangle of the control.");
            v.Rows.Add("Control", "Y", "N", 0, 32767, "", null, "", "", "Vertical coordinate of the upper left corner of the bounding rectangle of the control.");
            v.Rows.Add("Control", "Width", "N", 0, 32767, "", null, "", "", "Width of the bounding rectangle of the control.");
            v.Rows.Add("Control", "Height", "N", 0, 32767, "", null, "", "", "Height of the bounding rectangle of the control.");
            // Attribute words use the range 0 through Int32.MaxValue, which allows any
            // non-negative 32-bit value. A flag in the top bit would make the value negative and
            // take it outside this range.
            v.Rows.Add("Control", "Attributes", "Y", 0, Int32.MaxValue, "", null, "", "", "A 32-bit word that specifies the attribute flags to be applied to this control.");
            // Text is nullable and of category Text, so a control may have no initial string; the
            // "(if appropriate)" in the description is not tied to the control type by any row.
            v.Rows.Add("Control", "Text", "Y", null, null, "", null, "Text", "", "A string used to set the initial text contained within a control (if appropriate).");
            // KeyColumn 2 points at the second key column of Control rather than the first. The
            // first key column ties the control to its dialog, and the second holds the control's
            // own name. The same index is used for every reference to Control below.
            v.Rows.Add("Control", "Control_Next", "Y", null, null, "Control", 2, "Identifier", "", "The name of an other control on the same dialog. This link defines the tab order of the controls. The links have to form one or more cycles!");
            // Help is nullable, matching the "optional" in its description; RadioButton.Help below
            // has the same row.
            v.Rows.Add("Control", "Help", "Y", null, null, "", null, "Text", "", "The help strings used with the button. The text is optional. ");
            // Action is nullable and has no KeyTable, so a billboard may name an action that
            // appears in no sequence table, or name none at all.
            v.Rows.Add("Billboard", "Action", "Y", null, null, "", null, "Identifier", "", "The name of an action. The billboard is displayed during the progress messages received from this action.");
            // Billboard.Billboard is the key that BBControl.Billboard_ further down points at with
            // KeyColumn 1.
            v.Rows.Add("Billboard", "Billboard", "N", null, null, "", null, "Identifier", "", "Name of the billboard.");
            // Ordering accepts 0 through 32767 and is nullable. Two billboards for the same action
            // may hold the same value, since nothing here requires it to be unique.
            v.Rows.Add("Billboard", "Ordering", "Y", 0, 32767, "", null, "", "", "A positive integer. If there is more than one billboard corresponding to an action they will be shown in the order defined by this column.");
            // Feature_ is marked N, so every billboard must be tied to a feature from the Feature
            // table.
            v.Rows.Add("Billboard", "Feature_", "N", null, null, "Feature", 1, "Identifier", "", "An external key to the Feature Table. The billboard is shown only if this feature is being installed.");
            // Icon.Name is the key that Class.Icon_, ProgId.Icon_ and Shortcut.Icon_ further down
            // link to with KeyColumn 1.
            v.Rows.Add("Icon", "Name", "N", null, null, "", null, "Identifier", "", "Primary key. Name of the icon file.");
            v.Rows.Add("Icon", "Data", "N", null, null, "", null, "Binary", "", "Binary stream. The binary icon data in PE (.DLL or .EXE) or icon (.ICO) format.");
            // ListBox.Value is Formatted, while ListView.Value further down is an Identifier, so
            // the two list tables hold their value strings to different categories despite sharing
            // the same description.
            v.Rows.Add("ListBox", "Value", "N", null, null, "", null, "Formatted", "", "The value string associated with this item. Selecting the line will set the associated property to this value.");
            // Property is marked N and has no KeyTable; the grouping by shared property in the
            // description is not a rule these rows enforce.
            v.Rows.Add("ListBox", "Property", "N", null, null, "", null, "Identifier", "", "A named property to be tied to this item. All the items tied to the same property become part of the same listbox.");
            v.Rows.Add("ListBox", "Text", "Y", null, null, "", null, "Text", "", "The visible text to be assigned to the item. Optional. If this entry or the entire column is missing, the text is the same as the value.");
            // Order starts at 1, so 0 fails, and gaps pass: items ordered 1, 5 and 20 are valid.
            // ComboBox, ListView and RadioButton use the same 1 through 32767 range.
            v.Rows.Add("ListBox", "Order", "N", 1, 32767, "", null, "", "", "A positive integer used to determine the ordering of the items within one list. The integers do not have to be consecutive.");
            // The WisePathVariable rows are nullable, with an empty Category and Set, null bounds
            // and no KeyTable, so every value passes, including null. They record only that the
            // columns exist.
            v.Rows.Add("WisePathVariable", "Name", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WisePathVariable", "Attributes", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WisePathVariable", "DefinedValue", "Y", null, null, "", null, "", "", "");
            // An empty Category together with a filled Set means the value must be one of the
            // listed words. The words are separated by semicolons.
            v.Rows.Add("ControlCondition", "Action", "N", null, null, "", null, "", "Default;Disable;Enable;Hide;Show", "The desired action to be taken on the specified control.");
            // ControlCondition.Condition is marked N, unlike ControlEvent.Condition below, so an
            // entry here cannot be stored without a condition.
            v.Rows.Add("ControlCondition", "Condition", "N", null, null, "", null, "Condition", "", "A standard conditional statement that specifies under which conditions the action should be triggered.");
            // Dialog_ and Control_ together identify the target control. Dialog_ uses key column 1
            // of Dialog and Control_ uses key column 2 of Control.
            v.Rows.Add("ControlCondition", "Dialog_", "N", null, null, "Dialog", 1, "Identifier", "", "A foreign key to the Dialog table, name of the dialog.");
            v.Rows.Add("ControlCondition", "Control_", "N", null, null, "Control", 2, "Identifier", "", "A foreign key to the Control table, name of the control.");
            // ControlEvent.Condition is nullable, so an event row with no condition is accepted.
            v.Rows.Add("ControlEvent", "Condition", "Y", null, null, "", null, "Condition", "", "A standard conditional statement that specifies under which conditions an event should be triggered.");
            v.Rows.Add("ControlEvent", "Dialog_", "N", null, null, "Dialog", 1, "Identifier", "", "A foreign key to the Dialog table, name of the dialog.");
            v.Rows.Add("ControlEvent", "Control_", "N", null, null, "Control", 2, "Identifier", "", "A foreign key to the Control table, name of the control");
            // Event is Formatted here, while EventMapping.Event below is an Identifier, so the
            // same event name is checked under different categories in the two tables.
            v.Rows.Add("ControlEvent", "Event", "N", null, null, "", null, "Formatted", "", "An identifier that specifies the type of the event that should take place when the user interacts with control specified by the first two entries.");
            // Argument is marked N, so every event row must supply one; it is held to Formatted.
            v.Rows.Add("ControlEvent", "Argument", "N", null, null, "", null, "Formatted", "", "A value to be used as a modifier when triggering a particular event.");
            // Ordering runs from 0 to Int32.MaxValue and may be null, a wider range than the 0
            // through 32767 used by Billboard.Ordering above.
            v.Rows.Add("ControlEvent", "Ordering", "Y", 0, Int32.MaxValue, "", null, "", "", "An integer used to order several events tied to the same control. Can be left blank.");
            // Dialog Width and Height share the control geometry range of 0 through 32767, so a
            // dialog can never be given a size that a control inside it could not also have.
            v.Rows.Add("Dialog", "Width", "N", 0, 32767, "", null, "", "", "Width of the bounding rectangle of the dialog.");
            v.Rows.Add("Dialog", "Height", "N", 0, 32767, "", null, "", "", "Height of the bounding rectangle of the dialog.");
            // Dialog.Attributes uses the same 0 through Int32.MaxValue word range as
            // Control.Attributes, so a negative value fails here too.
            v.Rows.Add("Dialog", "Attributes", "Y", 0, Int32.MaxValue, "", null, "", "", "A 32-bit word that specifies the attribute flags to be applied to this dialog.");
            // Dialog.Dialog is the key that every Dialog_ column with KeyColumn 1 refers to:
            // Control, ControlCondition, ControlEvent and EventMapping.
            v.Rows.Add("Dialog", "Dialog", "N", null, null, "", null, "Identifier", "", "Name of the dialog.");
            // Centering is a 0-100 scale: 0 places the dialog at the left edge, 50 centers it, and
            // 100 places it at the right edge. Values outside that range fail validation.
            v.Rows.Add("Dialog", "HCentering", "N", 0, 100, "", null, "", "", "Horizontal position of the dialog on a 0-100 scale. 0 means left end, 100 means right end of the screen, 50 center.");
            // VCentering mirrors HCentering on the vertical axis: 0 is the top edge, 100 the
            // bottom and 50 centered.
            v.Rows.Add("Dialog", "VCentering", "N", 0, 100, "", null, "", "", "Vertical position of the dialog on a 0-100 scale. 0 means top end, 100 means bottom end of the screen, 50 center.");
            // Title is nullable and Formatted, so a dialog may have no title bar text.
            v.Rows.Add("Dialog", "Title", "Y", null, null, "", null, "Formatted", "", "A text string specifying the title to be displayed in the title bar of the dialog's window.");
            // Unlike Control_Default and Control_Cancel below, the first control is not nullable.
            // Every dialog must name one.
            v.Rows.Add("Dialog", "Control_First", "N", null, null, "Control", 2, "Identifier", "", "Defines the control that has the focus when the dialog is created.");
            // Control_Default and Control_Cancel are nullable, so a dialog may lack a default or
            // cancel control. When present, each must match key column 2 of Control.
            v.Rows.Add("Dialog", "Control_Default", "Y", null, null, "Control", 2, "Identifier", "", "Defines the default control. Hitting return is equivalent to pushing this button.");
            v.Rows.Add("Dialog", "Control_Cancel", "Y", null, null, "Control", 2, "Identifier", "", "Defines the cancel control. Hitting escape or clicking on the close icon on the dialog is equivalent to pushing this button.");
            // Error numbers run from 0 through 32767, so a negative number fails.
            v.Rows.Add("Error", "Error", "N", 0, 32767, "", null, "", "", "Integer error number, obtained from header file IError(...) macros.");
            // Message is nullable and held to Template, the same category as ActionText.Template.
            v.Rows.Add("Error", "Message", "Y", null, null, "", null, "Template", "", "Error formatting template, obtained from user ed. or localizers.");
            // EventMapping pairs Dialog_ and Control_ exactly as ControlCondition and ControlEvent
            // do, with key columns 1 and 2.
            v.Rows.Add("EventMapping", "Dialog_", "N", null, null, "Dialog", 1, "Identifier", "", "A foreign key to the Dialog table, name of the Dialog.");
            v.Rows.Add("EventMapping", "Control_", "N", null, null, "Control", 2, "Identifier", "", "A foreign key to the Control table, name of the control.");
            // Event is an Identifier with no Set, so any identifier passes as a subscribed event
            // name.
            v.Rows.Add("EventMapping", "Event", "N", null, null, "", null, "Identifier", "", "An identifier that specifies the type of the event that the control subscribes to.");
            // Attribute is an Identifier with no KeyTable, so the attribute name is not checked
            // against any list.
            v.Rows.Add("EventMapping", "Attribute", "N", null, null, "", null, "Identifier", "", "The name of the control attribute, that is set when this event is received.");
            // The InstallExecuteSequence rows carry the same values as the other five sequence
            // tables, so a change to one sequence rule has to be copied to all six.
            v.Rows.Add("InstallExecuteSequence", "Action", "N", null, null, "", null, "Identifier", "", "Name of action to invoke, either in the engine or the handler DLL.");
            v.Rows.Add("InstallExecuteSequence", "Condition", "Y", null, null, "", null, "Condition", "", "Optional expression which skips the action if evaluates to expFalse.If the expression syntax is invalid, the engine will terminate, returning iesBadActionData.");
            v.Rows.Add("InstallExecuteSequence", "Sequence", "Y", -4, 32767, "", null, "", "", "Number that determines the sort order in which the actions are to be executed.  Leave blank to suppress action.");
            v.Rows.Add("InstallUISequence", "Action", "N", null, null, "", null, "Identifier", "", "Name of action to invoke, either in the engine or the handler DLL.");
            v.Rows.Add("InstallUISequence", "Condition", "Y", null, null, "", null, "Condition", "", "Optional expression which skips the action if evaluates to expFalse.If the expression syntax is invalid, the engine will terminate, returning iesBadActionData.");
            v.Rows.Add("InstallUISequence", "Sequence", "Y", -4, 32767, "", null, "", "", "Number that determines the sort order in which the actions are to be executed.  Leave blank to suppress action.");
            // RadioButton.Value is Formatted and marked N, unlike CheckBox.Value, which is
            // nullable.
            v.Rows.Add("RadioButton", "Value", "N", null, null, "", null, "Formatted", "", "The value string associated with this button. Selecting the button will set the associated property to this value.");
            v.Rows.Add("RadioButton", "Property", "N", null, null, "", null, "Identifier", "", "A named property to be tied to this radio button. All the buttons tied to the same property become part of the same group.");
            // The four geometry rows below give the button the same 0 through 32767 bounds as
            // Control.
            v.Rows.Add("RadioButton", "X", "N", 0, 32767, "", null, "", "", "The horizontal coordinate of the upper left corner of the bounding rectangle of the radio button.");
            v.Rows.Add("RadioButton", "Y", "N", 0, 32767, "", null, "", "", "The vertical coordinate of the upper left corner of the bounding rectangle of the radio button.");
            v.Rows.Add("RadioButton", "Width", "N", 0, 32767, "", null, "", "", "The width of the button.");
            v.Rows.Add("RadioButton", "Height", "N", 0, 32767, "", null, "", "", "The height of the button.");
            v.Rows.Add("RadioButton", "Text", "Y", null, null, "", null, "Text", "", "The visible title to be assigned to the radio button.");
            v.Rows.Add("RadioButton", "Help", "Y", null, null, "", null, "Text", "", "The help strings used with the button. The text is optional.");
            // Order starts at 1, as with ListBox and ComboBox, so a button with Order 0 fails.
            v.Rows.Add("RadioButton", "Order", "N", 1, 32767, "", null, "", "", "A positive integer used to determine the ordering of the items within one list..The integers do not have to be consecutive.");
            // Size is given in units of 1/12 of the system font height. With a 12-point system
            // font, a Size of 10 means 10 points.
            v.Rows.Add("TextStyle", "Size", "N", 0, 32767, "", null, "", "", "The size of the font used. This size is given in our units (1/12 of the system font height). Assuming that the system font is set to 12 point size, this is equivalent to the point size.");
            // TextStyle is this table's key. The description says the name is embedded in other
            // texts, but no row here links those texts back to it.
            v.Rows.Add("TextStyle", "TextStyle", "N", null, null, "", null, "Identifier", "", "Name of the style. The primary key of this table. This name is embedded in the texts to indicate a style change.");
            // The 31-character limit from the description is not encoded, because these rows have
            // no length field, so a longer name passes as Text.
            v.Rows.Add("TextStyle", "FaceName", "N", null, null, "", null, "Text", "", "A string indicating the name of the font used. Required. The string must be at most 31 characters long.");
            // The color packs three bytes as R + 256*G + 65536*B. Pure red is 255, pure blue is
            // 65536*255 = 16711680, and white is 255 + 65280 + 16711680 = 16777215, the largest
            // value.
            v.Rows.Add("TextStyle", "Color", "Y", 0, 16777215, "", null, "", "", "A long integer indicating the color of the string in the RGB format (Red, Green, Blue each 0-255, RGB = R + 256*G + 256^2*B).");
            // StyleBits runs from 0 to 15, which covers every combination of four single-bit
            // flags: 1 + 2 + 4 + 8 = 15.
            v.Rows.Add("TextStyle", "StyleBits", "Y", 0, 15, "", null, "", "", "A combination of style bits.");
            // _InstallValidate.Description is nullable, while Action and SectionFlag below are
            // required.
            v.Rows.Add("_InstallValidate", "Description", "Y", null, null, "", null, "Text", "", "Description of sections to which the action belongs");
            v.Rows.Add("_InstallValidate", "Action", "N", null, null, "", null, "Identifier", "", "Name of action");
            // SectionFlag accepts 0 through Int32.MaxValue, so negative flags fail.
            v.Rows.Add("_InstallValidate", "SectionFlag", "N", 0, Int32.MaxValue, "", null, "", "", "Section flag for location in _InstallSequence table");
            // Action and Dependent are both Identifiers without a KeyTable, so neither name is
            // checked against a sequence or action table.
            v.Rows.Add("_Sequence", "Action", "N", null, null, "", null, "Identifier", "", "Name of action");
            v.Rows.Add("_Sequence", "Dependent", "N", null, null, "", null, "Identifier", "", "Name of dependent action");
            // The sets "0;1" allow only those two digits, which work as a yes/no flag kept as
            // text.
            v.Rows.Add("_Sequence", "After", "N", null, null, "", null, "", "0;1", "Whether Action is to come before (0) or after (1) dependent action");
            // Optional uses the same 0;1 set as After, and its description gives the reading: 1
            // for optional and 0 for required.
            v.Rows.Add("_Sequence", "Optional", "N", null, null, "", null, "", "0;1", "Whether dependent action is optional (1) or not (0)");
            // The _Validation rows appear in the order Table, Description, Column, Nullable,
            // MinValue, MaxValue, KeyTable, KeyColumn, Category, Set. That differs from the
            // argument order of every Rows.Add call, so reading them top to bottom does not give
            // the positional layout.
            v.Rows.Add("_Validation", "Table", "N", null, null, "", null, "Identifier", "", "Name of table");
            v.Rows.Add("_Validation", "Description", "Y", null, null, "", null, "Text", "", "Description of column");
            // Table and Column are both marked N. They are the two values that every row in this
            // method fills with a table and column name.
            v.Rows.Add("_Validation", "Column", "N", null, null, "", null, "Identifier", "", "Name of column");
            // Nullable accepts "Y", "N" or "@". Every row in this method uses only "Y" or "N".
            v.Rows.Add("_Validation", "Nullable", "N", null, null, "", null, "", "Y;N;@", "Whether the column is nullable");
            // The lower bound is -2147483647, one above Int32.MinValue (-2147483648), so the full
            // range is symmetric around zero. The same bound appears wherever a column may be
            // negative over the 32-bit range.
            v.Rows.Add("_Validation", "MinValue", "Y", -2147483647, Int32.MaxValue, "", null, "", "", "Minimum value allowed");
            // MinValue and MaxValue have identical ranges, and no rule here requires MinValue to
            // be at most MaxValue. Every row in this method keeps that order, for example -4 and
            // 32767 for Sequence.
            v.Rows.Add("_Validation", "MaxValue", "Y", -2147483647, Int32.MaxValue, "", null, "", "", "Maximum value allowed");
            // KeyTable is nullable and held to Identifier. The rows in this method pass an empty
            // string when there is no foreign key.
            v.Rows.Add("_Validation", "KeyTable", "Y", null, null, "", null, "Identifier", "", "For foreign key, Name of table to which data must link");
            // KeyColumn runs from 1 to 32. Because it is 1-based, 0 is never a valid index. The
            // rows above use 1 or 2, or null when the column is not a foreign key.
            v.Rows.Add("_Validation", "KeyColumn", "Y", 1, 32, "", null, "", "", "Column to which foreign key connects");
            // This set is the closed list of string categories, and every Category value used in
            // this method is on it. Adding a new category name elsewhere means deciding whether
            // this set must grow too.
            v.Rows.Add("_Validation", "Category", "Y", null, null, "", null, "", "Text;Formatted;Template;Condition;Guid;Path;Version;Language;Identifier;Binary;UpperCase;LowerCase;Filename;Paths;AnyPath;WildCardFilename;RegPath;KeyFormatted;CustomSource;Property;Cabinet;Shortcut;URL;DefaultDir", "String category");
            // Set is itself Text, so a set string such as 0;1 or Y;N;@ is accepted as plain text
            // and its semicolon layout is not checked by this row.
            v.Rows.Add("_Validation", "Set", "Y", null, null, "", null, "Text", "", "Set of values that are permitted");
            // File sequence starts at 1, while Media.LastSequence below may be 0. A media entry
            // whose last sequence is 0 therefore covers no files.
            v.Rows.Add("File", "Sequence", "N", 1, 32767, "", null, "", "", "Sequence with respect to the media images; order must track cabinet order.");
            // File.Attributes is a bit-flag word limited to 0 through 32767, narrower than the 0
            // through Int32.MaxValue used for Control.Attributes.
            v.Rows.Add("File", "Attributes", "Y", 0, 32767, "", null, "", "", "Integer containing bit flags representing file attributes (with the decimal value of each bit position in parentheses)");
            // File.File is the key referred to with KeyColumn 1 by BindImage, DuplicateFile,
            // MsiFileHash, Font, the ODBC driver and translator rows, SelfReg and MsiAssembly.
            v.Rows.Add("File", "File", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized token, must match identifier in cabinet.  For uncompressed files, this field is ignored.");
            v.Rows.Add("File", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key referencing Component that controls the file.");
            // FileName is held to Filename. The "short name|long name" pair is described, but the
            // pipe format is left to that category.
            v.Rows.Add("File", "FileName", "N", null, null, "", null, "Filename", "", "File name used for installation, may be localized.  This may contain a 'short name|long name' pair.");
            // FileSize runs from 0 to Int32.MaxValue, which is 2147483647, so a larger size falls
            // outside the range.
            v.Rows.Add("File", "FileSize", "N", 0, Int32.MaxValue, "", null, "", "", "Size of file in bytes (long integer).");
            // Language is nullable and held to the Language category, which Signature.Languages
            // below also uses.
            v.Rows.Add("File", "Language", "Y", null, null, "", null, "Language", "", "List of decimal language Ids, comma-separated if more than one.");
            // This row fills in KeyTable "File" with KeyColumn 1 even though its category is
            // Version. The validator reads these as separate fields, so both rules are stored.
            v.Rows.Add("File", "Version", "Y", null, null, "File", 1, "Version", "", "Version string for versioned files;  Blank for unversioned files.");
            // Feature.Description and Title are both nullable, so a feature may carry no visible
            // text.
            v.Rows.Add("Feature", "Description", "Y", null, null, "", null, "Text", "", "Longer descriptive text describing a visible feature item.");
            // Feature attributes are validated only against this explicit list of allowed sums. A
            // combination that is not listed fails, even if each of its bits appears in some
            // listed value. For example, 12 (4 + 8) is absent.
            v.Rows.Add("Feature", "Attributes", "N", null, null, "", null, "", "0;1;2;4;5;6;8;9;10;16;17;18;20;21;22;24;25;26;32;33;34;36;37;38;48;49;50;52;53;54", "Feature attributes");
            v.Rows.Add("Feature", "Title", "Y", null, null, "", null, "Text", "", "Short text identifying a visible feature item.");
            // Feature.Feature is the key that every Feature_ column naming Feature as its KeyTable
            // links to, including Feature_Parent in this same table.
            v.Rows.Add("Feature", "Feature", "N", null, null, "", null, "Identifier", "", "Primary key used to identify a particular feature record.");
            // Level 0 is allowed and negative levels fail; the upper limit is 32767.
            v.Rows.Add("Feature", "Level", "N", 0, 32767, "", null, "", "", "The install level at which record will be initially selected. An install level of 0 will disable an item and prevent its display.");
            // This is the only foreign key here with the UpperCase category rather than
            // Identifier. A directory key stored in lower case passes the foreign-key check but
            // fails the category check.
            v.Rows.Add("Feature", "Directory_", "Y", null, null, "Directory", 1, "UpperCase", "", "The name of the Directory that can be configured by the UI. A non-null value will enable the browse button.");
            // Display is nullable with the range 0 through 32767, so a feature with no display
            // order is accepted.
            v.Rows.Add("Feature", "Display", "Y", 0, 32767, "", null, "", "", "Numeric sort order, used to force a specific display ordering.");
            // Feature points back into Feature for its parent. A null parent marks a root item,
            // which is why the column is nullable.
            v.Rows.Add("Feature", "Feature_Parent", "Y", null, null, "Feature", 1, "Identifier", "", "Optional key of a parent record in the same table. If the parent is not selected, then the record will not be installed. Null indicates a root item.");
            // AdvtUISequence closes the group of six sequence tables; its Sequence row uses the
            // same -4 through 32767 bounds as the other five.
            v.Rows.Add("AdvtUISequence", "Action", "N", null, null, "", null, "Identifier", "", "Name of action to invoke, either in the engine or the handler DLL.");
            v.Rows.Add("AdvtUISequence", "Condition", "Y", null, null, "", null, "Condition", "", "Optional expression which skips the action if evaluates to expFalse.If the expression syntax is invalid, the engine will terminate, returning iesBadActionData.");
            v.Rows.Add("AdvtUISequence", "Sequence", "Y", -4, 32767, "", null, "", "", "Number that determines the sort order in which the actions are to be executed.  Leave blank to suppress action.");
            // AppId.AppId is a required Guid with no description. Class.AppId_ below links to it
            // with KeyColumn 1 and the same Guid category.
            v.Rows.Add("AppId", "AppId", "N", null, null, "", null, "Guid", "", "");
            // ActivateAtStorage and RunAsInteractiveUser accept only 0 or 1 and may be null, so
            // they work as optional yes/no flags.
            v.Rows.Add("AppId", "ActivateAtStorage", "Y", 0, 1, "", null, "", "", "");
            // DllSurrogate, LocalService, RemoteServerName and ServiceParameters are nullable Text
            // columns with no further rule.
            v.Rows.Add("AppId", "DllSurrogate", "Y", null, null, "", null, "Text", "", "");
            v.Rows.Add("AppId", "LocalService", "Y", null, null, "", null, "Text", "", "");
            v.Rows.Add("AppId", "RemoteServerName", "Y", null, null, "", null, "Text", "", "");
            v.Rows.Add("AppId", "RunAsInteractiveUser", "Y", 0, 1, "", null, "", "", "");
            v.Rows.Add("AppId", "ServiceParameters", "Y", null, null, "", null, "Text", "", "");
            // BBControl repeats the Control table's Type, geometry, Attributes and Text rows with
            // identical values. Only the key pair differs, with Billboard_ in place of Dialog_.
            v.Rows.Add("BBControl", "Type", "N", null, null, "", null, "Identifier", "", "The type of the control.");
            v.Rows.Add("BBControl", "X", "N", 0, 32767, "", null, "", "", "Horizontal coordinate of the upper left corner of the bounding rectangle of the control.");
            v.Rows.Add("BBControl", "Y", "N", 0, 32767, "", null, "", "", "Vertical coordinate of the upper left corner of the bounding rectangle of the control.");
            v.Rows.Add("BBControl", "Width", "N", 0, 32767, "", null, "", "", "Width of the bounding rectangle of the control.");
            v.Rows.Add("BBControl", "Height", "N", 0, 32767, "", null, "", "", "Height of the bounding rectangle of the control.");
            v.Rows.Add("BBControl", "Attributes", "Y", 0, Int32.MaxValue, "", null, "", "", "A 32-bit word that specifies the attribute flags to be applied to this control.");
            v.Rows.Add("BBControl", "Text", "Y", null, null, "", null, "Text", "", "A string used to set the initial text contained within a control (if appropriate).");
            // The per-billboard uniqueness in the description is not a rule these rows express;
            // only the Identifier category applies.
            v.Rows.Add("BBControl", "BBControl", "N", null, null, "", null, "Identifier", "", "Name of the control. This name must be unique within a billboard, but can repeat on different billboard.");
            v.Rows.Add("BBControl", "Billboard_", "N", null, null, "Billboard", 1, "Identifier", "", "External key to the Billboard table, name of the billboard.");
            // Directory.Directory is the key that Component, CreateFolder, Feature, Shortcut and
            // TypeLib point at through their Directory_ columns.
            v.Rows.Add("Directory", "Directory", "N", null, null, "", null, "Identifier", "", "Unique identifier for directory entry, primary key. If a property by this name is defined, it contains the full path to the directory.");
            // DefaultDir is both the column name and its category, the last entry on the Category
            // set.
            v.Rows.Add("Directory", "DefaultDir", "N", null, null, "", null, "DefaultDir", "", "The default sub-path under parent's path.");
            // The directory tree refers to itself through Directory_Parent. Both a null parent and
            // a parent equal to the row's own key mark a root.
            v.Rows.Add("Directory", "Directory_Parent", "Y", null, null, "Directory", 1, "Identifier", "", "Reference to the entry in this table specifying the default parent directory. A record parented to itself or with a Null parent represents a root of the install tree.");
            // Component.Condition is nullable, so a component without a condition is accepted.
            v.Rows.Add("Component", "Condition", "Y", null, null, "", null, "Condition", "", "A conditional statement that will disable this component if the specified condition evaluates to the 'True' state. If a component is disabled, it will not be installed, regardless of the 'Action' state associated with the component.");
            // An empty Category, empty Set and null bounds give this column no rule beyond being
            // not null.
            v.Rows.Add("Component", "Attributes", "N", null, null, "", null, "", "", "Remote execution option, one of irsEnum");
            // Directory_ is marked N, so every component must point at a Directory entry.
            v.Rows.Add("Component", "Directory_", "N", null, null, "Directory", 1, "Identifier", "", "Required key of a Directory table record. This is actually a property name whose value contains the actual path, set either by the AppSearch action or with the default setting obtained from the Directory table.");
            // Component.Component is the key of every Component_ column that names Component as
            // its KeyTable across this method.
            v.Rows.Add("Component", "Component", "N", null, null, "", null, "Identifier", "", "Primary key used to identify a particular component record.");
            // ComponentId is nullable, but when given it must be a Guid.
            v.Rows.Add("Component", "ComponentId", "Y", null, null, "", null, "Guid", "", "A string GUID unique to this component, version, and language.");
            // KeyPath may resolve into any one of three tables, always at key column 1.
            v.Rows.Add("Component", "KeyPath", "Y", null, null, "File;Registry;ODBCDataSource", 1, "Identifier", "", "Either the primary key into the File table, Registry table, or ODBCDataSource table. This extract path is stored when the component is installed, and is used to detect the presence of the component and to return the path to it.");
            v.Rows.Add("Class", "Description", "Y", null, null, "", null, "Text", "", "Localized description for the Class.");
            // Class.Attributes is nullable with no bounds, category or set, so any value passes.
            v.Rows.Add("Class", "Attributes", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("Class", "Argument", "Y", null, null, "", null, "Text", "", "optional argument for LocalServers.");
            // Feature_ and Component_ are both required, so a class entry must name one feature
            // and one component.
            v.Rows.Add("Class", "Feature_", "N", null, null, "Feature", 1, "Identifier", "", "Required foreign key into the Feature Table, specifying the feature to validate or install in order for the CLSID factory to be operational.");
            v.Rows.Add("Class", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Required foreign key into the Component Table, specifying the component for which to return a path when called through LocateComponent.");
            v.Rows.Add("Class", "AppId_", "Y", null, null, "AppId", 1, "Guid", "", "Optional AppID containing DCOM information for associated application (string GUID).");
            // CLSID is a required Guid. ProgId.Class_ below points at key column 1 of Class with
            // the same Guid category.
            v.Rows.Add("Class", "CLSID", "N", null, null, "", null, "Guid", "", "The CLSID of an OLE factory.");
            // Context is an Identifier with no set, so the server context from the description is
            // checked only for identifier form.
            v.Rows.Add("Class", "Context", "N", null, null, "", null, "Identifier", "", "The numeric server context for this server. CLSCTX_xxxx");
            // This row carries both a category and a set, so a value must satisfy both rules.
            v.Rows.Add("Class", "DefInprocHandler", "Y", null, null, "", null, "Filename", "1;2;3", "Optional default inproc handler.  Only optionally provided if Context=CLSCTX_LOCAL_SERVER.  Typically 'ole32.dll' or 'mapi32.dll'");
            // FileTypeMask is nullable Text. The semicolon-separated patterns in the description
            // are not split or checked by this row.
            v.Rows.Add("Class", "FileTypeMask", "Y", null, null, "", null, "Text", "", "Optional string containing information for the HKCRthis CLSID) key. If multiple patterns exist, they must be delimited by a semicolon, and numeric subkeys will be generated: null,1,2...");
            // Icon_ is nullable, so a class can have no icon; when given, it must match the Icon
            // key.
            v.Rows.Add("Class", "Icon_", "Y", null, null, "Icon", 1, "Identifier", "", "Optional foreign key into the Icon Table, specifying the icon file associated with this CLSID. Will be written under the DefaultIcon key.");
            // Icon indices may be negative, from -32767 up to 32767. This is the only signed
            // 16-bit range in the method, and it matches the ProgId and Shortcut IconIndex rows.
            v.Rows.Add("Class", "IconIndex", "Y", -32767, 32767, "", null, "", "", "Optional icon index.");
            // ProgId_Default links to ProgId with the Text category, the same category
            // ProgId.ProgId itself uses.
            v.Rows.Add("Class", "ProgId_Default", "Y", null, null, "ProgId", 1, "Text", "", "Optional ProgId associated with this CLSID.");
            v.Rows.Add("ProgId", "Description", "Y", null, null, "", null, "Text", "", "Localized description for the Program identifier.");
            v.Rows.Add("ProgId", "Icon_", "Y", null, null, "Icon", 1, "Identifier", "", "Optional foreign key into the Icon Table, specifying the icon file associated with this ProgId. Will be written under the DefaultIcon key.");
            // ProgId.IconIndex repeats the signed range of Class.IconIndex, so -1 and 32767 pass
            // and -32768 fails.
            v.Rows.Add("ProgId", "IconIndex", "Y", -32767, 32767, "", null, "", "", "Optional icon index.");
            // ProgId.ProgId is Text rather than Identifier. Every reference to it (ProgId_Default,
            // ProgId_Parent, Extension.ProgId_) also uses Text, so the key and its references are
            // judged by the same category.
            v.Rows.Add("ProgId", "ProgId", "N", null, null, "", null, "Text", "", "The Program Identifier. Primary key.");
            // Class_ is nullable, so a ProgId may have no class; when given, it must match key
            // column 1 of Class as a Guid.
            v.Rows.Add("ProgId", "Class_", "Y", null, null, "Class", 1, "Guid", "", "The CLSID of an OLE factory corresponding to the ProgId.");
            // ProgId_Parent refers back into ProgId itself. It is nullable, so a ProgId without a
            // parent passes.
            v.Rows.Add("ProgId", "ProgId_Parent", "Y", null, null, "ProgId", 1, "Text", "", "The Parent Program Identifier. If specified, the ProgId column becomes a version independent prog id.");
            // ComboBox repeats the ListBox rows, except that Text is Formatted here where
            // ListBox.Text is Text.
            v.Rows.Add("ComboBox", "Value", "N", null, null, "", null, "Formatted", "", "The value string associated with this item. Selecting the line will set the associated property to this value.");
            v.Rows.Add("ComboBox", "Property", "N", null, null, "", null, "Identifier", "", "A named property to be tied to this item. All the items tied to the same property become part of the same combobox.");
            v.Rows.Add("ComboBox", "Text", "Y", null, null, "", null, "Formatted", "", "The visible text to be assigned to the item. Optional. If this entry or the entire column is missing, the text is the same as the value.");
            v.Rows.Add("ComboBox", "Order", "N", 1, 32767, "", null, "", "", "A positive integer used to determine the ordering of the items within one list. The integers do not have to be consecutive.");
            // CompLocator.Type accepts 0 or 1 and may be null.
            v.Rows.Add("CompLocator", "Type", "Y", 0, 1, "", null, "", "", "A boolean value that determines if the registry value is a filename or a directory location.");
            // Signature_ is the table key here and carries no KeyTable, so it is checked as an
            // Identifier only; AppSearch.Signature_ is what points into this table.
            v.Rows.Add("CompLocator", "Signature_", "N", null, null, "", null, "Identifier", "", "The table key. The Signature_ represents a unique file signature and is also the foreign key in the Signature table.");
            v.Rows.Add("CompLocator", "ComponentId", "N", null, null, "", null, "Guid", "", "A string GUID unique to this component, version, and language.");
            // The WiseCommandLine rows, like WisePathVariable, are nullable with no other rule, so
            // any value passes.
            v.Rows.Add("WiseCommandLine", "Name", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseCommandLine", "File", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseCommandLine", "CommandLine", "Y", null, null, "", null, "", "", "");
            // CreateFolder has two required columns, Directory_ and Component_, each a foreign key
            // at key column 1.
            v.Rows.Add("CreateFolder", "Directory_", "N", null, null, "Directory", 1, "Identifier", "", "Primary key, could be foreign key into the Directory table.");
            v.Rows.Add("CreateFolder", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key into the Component table.");
            // Type runs from 1 through 4095, so 0 and negative types fail.
            v.Rows.Add("CustomAction", "Type", "N", 1, 4095, "", null, "", "", "The numeric custom action type, consisting of source location, code type, entry, option flags.");
            // Action is the CustomAction key. The sequence Action columns above do not point here
            // through a KeyTable.
            v.Rows.Add("CustomAction", "Action", "N", null, null, "", null, "Identifier", "", "Primary key, name of action, normally appears in sequence table unless private use.");
            // Source uses CustomSource, the only row in this method with that category.
            v.Rows.Add("CustomAction", "Source", "Y", null, null, "", null, "CustomSource", "", "The table reference of the source of the code.");
            // Target is nullable and Formatted. The description ties its meaning to Type, but
            // nothing in these rows links the two.
            v.Rows.Add("CustomAction", "Target", "Y", null, null, "", null, "Formatted", "", "Execution parameter, depends on the type of custom action");
            // DrLocator.Path is AnyPath, which is distinct from Path and Paths on the Category
            // set.
            v.Rows.Add("DrLocator", "Path", "Y", null, null, "", null, "AnyPath", "", "The path on the user system. This is a either a subpath below the value of the Parent or a full path. The path may contain properties enclosed within [ ] that will be expanded.");
            v.Rows.Add("DrLocator", "Signature_", "N", null, null, "", null, "Identifier", "", "The Signature_ represents a unique file signature and is also the foreign key in the Signature table.");
            // Depth is nullable and may be 0. The description treats a missing depth as 0, so null
            // and 0 lead to the same search depth.
            v.Rows.Add("DrLocator", "Depth", "Y", 0, 32767, "", null, "", "", "The depth below the path to which the Signature_ is recursively searched. If absent, the depth is assumed to be 0.");
            // Parent is nullable with no KeyTable, so it is held only to the Identifier category.
            v.Rows.Add("DrLocator", "Parent", "Y", null, null, "", null, "Identifier", "", "The parent file signature. It is also a foreign key in the Signature table. If null and the Path column does not expand to a full path, then all the fixed drives of the user system are searched using the Path.");
            // DuplicateFile needs both a source file and a controlling component, while DestFolder
            // and DestName may be null.
            v.Rows.Add("DuplicateFile", "File_", "N", null, null, "File", 1, "Identifier", "", "Foreign key referencing the source file to be duplicated.");
            v.Rows.Add("DuplicateFile", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key referencing Component that controls the duplicate file.");
            v.Rows.Add("DuplicateFile", "DestFolder", "Y", null, null, "", null, "Identifier", "", "Name of a property whose value is assumed to resolve to the full pathname to a destination folder.");
            // DestName is nullable and held to Filename.
            v.Rows.Add("DuplicateFile", "DestName", "Y", null, null, "", null, "Filename", "", "Filename to be given to the duplicate file.");
            // FileKey is the table key, an Identifier marked N.
            v.Rows.Add("DuplicateFile", "FileKey", "N", null, null, "", null, "Identifier", "", "Primary key used to identify a particular file entry");
            // Environment.Name is Text, not Identifier, so the variable name is held only to the
            // Text category; Value below may be null.
            v.Rows.Add("Environment", "Name", "N", null, null, "", null, "Text", "", "The name of the environmental value.");
            v.Rows.Add("Environment", "Value", "Y", null, null, "", null, "Text", "", "The value to set in the environmental settings.");
            v.Rows.Add("Environment", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key into the Component table referencing component that controls the installing of the environmental value.");
            v.Rows.Add("Environment", "Environment", "N", null, null, "", null, "Identifier", "", "Unique identifier for the environmental variable setting");
            // MsiFileHash.File_ is required and links to key column 1 of File.
            v.Rows.Add("MsiFileHash", "File_", "N", null, null, "File", 1, "Identifier", "", "Foreign key into file table");
            // The four hash parts and Options are marked N with no range, so each must be present
            // but any value passes. Each row names its column in its second field, so the 4, 3, 1,
            // Options, 2 order in which they are appended does not pair them with the wrong
            // column.
            v.Rows.Add("MsiFileHash", "HashPart4", "N", null, null, "", null, "", "", "Fourth 32 bits of hash");
            v.Rows.Add("MsiFileHash", "HashPart3", "N", null, null, "", null, "", "", "Third 32 bits of hash");
            v.Rows.Add("MsiFileHash", "HashPart1", "N", null, null, "", null, "", "", "first 32 bits of hash");
            v.Rows.Add("MsiFileHash", "Options", "N", null, null, "", null, "", "", "for future use");
            v.Rows.Add("MsiFileHash", "HashPart2", "N", null, null, "", null, "", "", "Second 32 bits of hash");
            // Extension.Feature_ and Component_ repeat the Class rows word for word.
            v.Rows.Add("Extension", "Feature_", "N", null, null, "Feature", 1, "Identifier", "", "Required foreign key into the Feature Table, specifying the feature to validate or install in order for the CLSID factory to be operational.");
            v.Rows.Add("Extension", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Required foreign key into the Component Table, specifying the component for which to return a path when called through LocateComponent.");
            v.Rows.Add("Extension", "Extension", "N", null, null, "", null, "Identifier", "", "The extension associated with the table row.");
            // MIME_ and ProgId_ are nullable Text links, to the MIME and ProgId tables at key
            // column 1.
            v.Rows.Add("Extension", "MIME_", "Y", null, null, "MIME", 1, "Text", "", "Optional Context identifier, typically 'type/format' associated with the extension");
            v.Rows.Add("Extension", "ProgId_", "Y", null, null, "ProgId", 1, "Text", "", "Optional ProgId associated with this extension.");
            // MIME.CLSID is a nullable Guid with no KeyTable.
            v.Rows.Add("MIME", "CLSID", "Y", null, null, "", null, "Guid", "", "Optional associated CLSID.");
            v.Rows.Add("MIME", "ContentType", "N", null, null, "", null, "Text", "", "Primary key. Context identifier, typically 'type/format'.");
            // Extension_ links back to Extension at key column 1, so Extension and MIME refer to
            // each other through Extension.MIME_ and this column.
            v.Rows.Add("MIME", "Extension_", "N", null, null, "Extension", 1, "Identifier", "", "Optional associated extension (without dot)");
            // FeatureComponents has just two required foreign keys, Feature_ and Component_, both
            // at key column 1.
            v.Rows.Add("FeatureComponents", "Feature_", "N", null, null, "Feature", 1, "Identifier", "", "Foreign key into Feature table.");
            v.Rows.Add("FeatureComponents", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key into Component table.");
            // Font.File_ is both the table's key and a required link to File.
            v.Rows.Add("Font", "File_", "N", null, null, "File", 1, "Identifier", "", "Primary key, foreign key into File table referencing font file.");
            v.Rows.Add("Font", "FontTitle", "Y", null, null, "", null, "Text", "", "Font name.");
            // IniFile.Value is Formatted and marked N, so every entry must give a value to write.
            v.Rows.Add("IniFile", "Value", "N", null, null, "", null, "Formatted", "", "The value to be written.");
            // Action accepts only 0, 1 or 3, matched against the set. A value of 2 fails here and
            // is accepted by RemoveIniFile below.
            v.Rows.Add("IniFile", "Action", "N", null, null, "", null, "", "0;1;3", "The type of modification to be made, one of iifEnum");
            v.Rows.Add("IniFile", "Key", "N", null, null, "", null, "Formatted", "", "The .INI file key below Section.");
            v.Rows.Add("IniFile", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key into the Component table referencing component that controls the installing of the .INI value.");
            v.Rows.Add("IniFile", "FileName", "N", null, null, "", null, "Filename", "", "The .INI file name in which to write the information");
            v.Rows.Add("IniFile", "IniFile", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized token.");
            // DirProperty is nullable with no KeyTable, so the directory named in the description
            // is checked only as an Identifier.
            v.Rows.Add("IniFile", "DirProperty", "Y", null, null, "", null, "Identifier", "", "Foreign key into the Directory table denoting the directory where the .INI file is.");
            // Section and Key are both Formatted and required.
            v.Rows.Add("IniFile", "Section", "N", null, null, "", null, "Formatted", "", "The .INI file Section.");
            // Type 0-2 allows three interpretations here. The CompLocator Type above is limited to
            // 0-1.
            v.Rows.Add("IniLocator", "Type", "Y", 0, 2, "", null, "", "", "An integer value that determines if the .INI value read is a filename or a directory location or to be used as is w/o interpretation.");
            // IniLocator.Key and Section are Text here, while IniFile uses Formatted for the same
            // columns.
            v.Rows.Add("IniLocator", "Key", "N", null, null, "", null, "Text", "", "Key value (followed by an equals sign in INI file).");
            v.Rows.Add("IniLocator", "Signature_", "N", null, null, "", null, "Identifier", "", "The table key. The Signature_ represents a unique file signature and is also the foreign key in the Signature table.");
            v.Rows.Add("IniLocator", "FileName", "N", null, null, "", null, "Filename", "", "The .INI file name.");
            v.Rows.Add("IniLocator", "Section", "N", null, null, "", null, "Text", "", "Section name within in file (within square brackets in INI file).");
            // A null Field and a Field of 0 both read the whole line. That is why the column is
            // nullable and also allows 0.
            v.Rows.Add("IniLocator", "Field", "Y", 0, 32767, "", null, "", "", "The field in the .INI line. If Field is null or 0 the entire line is read.");
            // Description is nullable, while Condition below is required, so a launch condition
            // always has an expression.
            v.Rows.Add("LaunchCondition", "Description", "Y", null, null, "", null, "Text", "", "Localizable text to display when condition fails and install must abort.");
            v.Rows.Add("LaunchCondition", "Condition", "N", null, null, "", null, "Condition", "", "Expression which must evaluate to TRUE in order for install to commence.");
            // ListView.Value is an Identifier, unlike the Formatted value used by ListBox and
            // ComboBox.
            v.Rows.Add("ListView", "Value", "N", null, null, "", null, "Identifier", "", "The value string associated with this item. Selecting the line will set the associated property to this value.");
            v.Rows.Add("ListView", "Property", "N", null, null, "", null, "Identifier", "", "A named property to be tied to this item. All the items tied to the same property become part of the same listview.");
            v.Rows.Add("ListView", "Text", "Y", null, null, "", null, "Text", "", "The visible text to be assigned to the item. Optional. If this entry or the entire column is missing, the text is the same as the value.");
            v.Rows.Add("ListView", "Order", "N", 1, 32767, "", null, "", "", "A positive integer used to determine the ordering of the items within one list. The integers do not have to be consecutive.");
            // Binary_ is nullable and links to the Binary table at key column 1, so an item may
            // have no image.
            v.Rows.Add("ListView", "Binary_", "Y", null, null, "Binary", 1, "Identifier", "", "The name of the icon to be displayed with the icon. The binary information is looked up from the Binary Table.");
            // The lock target table must be one of these three names. LockObject then holds a key
            // into whichever table is named, so LockObject carries no fixed KeyTable.
            v.Rows.Add("LockPermissions", "Table", "N", null, null, "", null, "Identifier", "Directory;File;Registry", "Reference to another table name");
            // Domain is nullable Text, while User below is required, so each permission row names
            // a user.
            v.Rows.Add("LockPermissions", "Domain", "Y", null, null, "", null, "Text", "", "Domain name for user whose permissions are being set. (usually a property)");
            v.Rows.Add("LockPermissions", "LockObject", "N", null, null, "", null, "Identifier", "", "Foreign key into Registry or File table");
            // The access mask uses the full signed range. GENERIC_ALL = 0x10000000 = 268435456
            // lies inside it.
            v.Rows.Add("LockPermissions", "Permission", "Y", -2147483647, Int32.MaxValue, "", null, "", "", "Permission Access mask.  Full Control = 268435456 (GENERIC_ALL = 0x10000000)");
            v.Rows.Add("LockPermissions", "User", "N", null, null, "", null, "Text", "", "User for permissions to be set.  (usually a property)");
            // Media.Source is nullable with the Property category, the only row here that uses it.
            v.Rows.Add("Media", "Source", "Y", null, null, "", null, "Property", "", "The property defining the location of the cabinet file.");
            // Cabinet is nullable and held to the Cabinet category, so a media entry need not name
            // a cabinet.
            v.Rows.Add("Media", "Cabinet", "Y", null, null, "", null, "Cabinet", "", "If some or all of the files stored on the media are compressed in a cabinet, the name of that cabinet.");
            // DiskId starts at 1. PatchPackage.Media_ below allows 0 through 32767 and has no
            // KeyTable, so that reference is checked only by range.
            v.Rows.Add("Media", "DiskId", "N", 1, 32767, "", null, "", "", "Primary key, integer to determine sort order for table.");
            // DiskPrompt and VolumeLabel are nullable Text.
            v.Rows.Add("Media", "DiskPrompt", "Y", null, null, "", null, "Text", "", "Disk name: the visible text actually printed on the disk.  This will be used to prompt the user when this disk needs to be inserted.");
            // LastSequence shares the 32767 ceiling of File.Sequence, so the last file number a
            // media entry can record matches the highest allowed file sequence.
            v.Rows.Add("Media", "LastSequence", "N", 0, 32767, "", null, "", "", "File sequence number for the last file for this media.");
            v.Rows.Add("Media", "VolumeLabel", "Y", null, null, "", null, "Text", "", "The label attributed to the volume.");
            // MoveFile.Component_ is required.
            v.Rows.Add("MoveFile", "Component_", "N", null, null, "Component", 1, "Identifier", "", "If this component is not 'selected' for installation or removal, no action will be taken on the associated MoveFile entry");
            v.Rows.Add("MoveFile", "DestFolder", "N", null, null, "", null, "Identifier", "", "Name of a property whose value is assumed to resolve to the full path to the destination directory");
            v.Rows.Add("MoveFile", "DestName", "Y", null, null, "", null, "Filename", "", "Name to be given to the original file after it is moved or copied.  If blank, the destination file will be given the same name as the source file");
            v.Rows.Add("MoveFile", "FileKey", "N", null, null, "", null, "Identifier", "", "Primary key that uniquely identifies a particular MoveFile record");
            // Options accepts only 0 or 1.
            v.Rows.Add("MoveFile", "Options", "N", 0, 1, "", null, "", "", "Integer value specifying the MoveFile operating mode, one of imfoEnum");
            v.Rows.Add("MoveFile", "SourceFolder", "Y", null, null, "", null, "Identifier", "", "Name of a property whose value is assumed to resolve to the full path to the source directory");
            // SourceName uses WildCardFilename, which RemoveFile.FileName below also uses, while
            // DestName above is plain Filename.
            v.Rows.Add("MoveFile", "SourceName", "Y", null, null, "", null, "WildCardFilename", "", "Name of the source file(s) to be moved or copied.  Can contain the '*' or '?' wildcards.");
            // ODBCAttribute and ODBCSourceAttribute use the same pair of Text columns: Value may
            // be null and Attribute may not.
            v.Rows.Add("ODBCAttribute", "Value", "Y", null, null, "", null, "Text", "", "Value for ODBC driver attribute");
            v.Rows.Add("ODBCAttribute", "Attribute", "N", null, null, "", null, "Text", "", "Name of ODBC driver attribute");
            // Driver_ links to key column 1 of ODBCDriver.
            v.Rows.Add("ODBCAttribute", "Driver_", "N", null, null, "ODBCDriver", 1, "Identifier", "", "Reference to ODBC driver in ODBCDriver table");
            // ODBCDriver and ODBCTranslator follow the same shape: a required Description, File_
            // and Component_, an optional File_Setup link to File, and an Identifier key.
            v.Rows.Add("ODBCDriver", "Description", "N", null, null, "", null, "Text", "", "Text used as registered name for driver");
            v.Rows.Add("ODBCDriver", "File_", "N", null, null, "File", 1, "Identifier", "", "Reference to key driver file");
            v.Rows.Add("ODBCDriver", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Reference to associated component");
            v.Rows.Add("ODBCDriver", "Driver", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized.internal token for driver");
            v.Rows.Add("ODBCDriver", "File_Setup", "Y", null, null, "File", 1, "Identifier", "", "Optional reference to key driver setup DLL");
            v.Rows.Add("ODBCDataSource", "Description", "N", null, null, "", null, "Text", "", "Text used as registered name for data source");
            v.Rows.Add("ODBCDataSource", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Reference to associated component");
            v.Rows.Add("ODBCDataSource", "DataSource", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized.internal token for data source");
            v.Rows.Add("ODBCDataSource", "DriverDescription", "N", null, null, "", null, "Text", "", "Reference to driver description, may be existing driver");
            // Registration accepts only 0 or 1, so any other value, including the "others t.b.d."
            // of the description, lies outside the range and fails.
            v.Rows.Add("ODBCDataSource", "Registration", "N", 0, 1, "", null, "", "", "Registration option: 0=machine, 1=user, others t.b.d.");
            v.Rows.Add("ODBCSourceAttribute", "Value", "Y", null, null, "", null, "Text", "", "Value for ODBC data source attribute");
            v.Rows.Add("ODBCSourceAttribute", "Attribute", "N", null, null, "", null, "Text", "", "Name of ODBC data source attribute");
            // DataSource_ links to key column 1 of ODBCDataSource.
            v.Rows.Add("ODBCSourceAttribute", "DataSource_", "N", null, null, "ODBCDataSource", 1, "Identifier", "", "Reference to ODBC data source in ODBCDataSource table");
            v.Rows.Add("ODBCTranslator", "Description", "N", null, null, "", null, "Text", "", "Text used as registered name for translator");
            v.Rows.Add("ODBCTranslator", "File_", "N", null, null, "File", 1, "Identifier", "", "Reference to key translator file");
            v.Rows.Add("ODBCTranslator", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Reference to associated component");
            v.Rows.Add("ODBCTranslator", "File_Setup", "Y", null, null, "File", 1, "Identifier", "", "Optional reference to key translator setup DLL");
            v.Rows.Add("ODBCTranslator", "Translator", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized.internal token for translator");
            // Patch.Sequence starts at 0, whereas File.Sequence starts at 1.
            v.Rows.Add("Patch", "Sequence", "N", 0, 32767, "", null, "", "", "Primary key, sequence with respect to the media images; order must track cabinet order.");
            // Attributes uses 0 through 32767, the same range as File.Attributes.
            v.Rows.Add("Patch", "Attributes", "N", 0, 32767, "", null, "", "", "Integer containing bit flags representing patch attributes");
            v.Rows.Add("Patch", "File_", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized token, foreign key to File table, must match identifier in cabinet.");
            // Header is a required Binary stream.
            v.Rows.Add("Patch", "Header", "N", null, null, "", null, "Binary", "", "Binary stream. The patch header, used for patch validation.");
            // PatchSize shares the 0 through Int32.MaxValue range of File.FileSize.
            v.Rows.Add("Patch", "PatchSize", "N", 0, Int32.MaxValue, "", null, "", "", "Size of patch in bytes (long integer).");
            v.Rows.Add("PatchPackage", "Media_", "N", 0, 32767, "", null, "", "", "Foreign key to DiskId column of Media table. Indicates the disk containing the patch package.");
            // PatchId is a required Guid.
            v.Rows.Add("PatchPackage", "PatchId", "N", null, null, "", null, "Guid", "", "A unique string GUID representing this patch.");
            // PublishComponent needs a feature, a component, a Guid ComponentId and a Qualifier;
            // only AppData may be null.
            v.Rows.Add("PublishComponent", "Feature_", "N", null, null, "Feature", 1, "Identifier", "", "Foreign key into the Feature table.");
            v.Rows.Add("PublishComponent", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key into the Component table.");
            v.Rows.Add("PublishComponent", "ComponentId", "N", null, null, "", null, "Guid", "", "A string GUID that represents the component id that will be requested by the alien product.");
            v.Rows.Add("PublishComponent", "AppData", "Y", null, null, "", null, "Text", "", "This is localizable application-specific data that can be associated with a Qualified Component.");
            v.Rows.Add("PublishComponent", "Qualifier", "N", null, null, "", null, "Text", "", "This is defined only when the ComponentId column is an Qualified Component Id. This is the Qualifier for ProvideComponentIndirect.");
            // Registry.Name and Value are nullable and Formatted, so an entry may leave either
            // empty.
            v.Rows.Add("Registry", "Name", "Y", null, null, "", null, "Formatted", "", "The registry value name.");
            v.Rows.Add("Registry", "Value", "Y", null, null, "", null, "Formatted", "", "The registry value.");
            // Key is required and uses RegPath, as RegLocator.Key and RemoveRegistry.Key do.
            v.Rows.Add("Registry", "Key", "N", null, null, "", null, "RegPath", "", "The key for the registry value.");
            v.Rows.Add("Registry", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key into the Component table referencing component that controls the installing of the registry value.");
            // Registry.Registry is one of the keys Component.KeyPath can reach through its
            // three-table KeyTable.
            v.Rows.Add("Registry", "Registry", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized token.");
            // Root allows -1 through 3 in Registry and RemoveRegistry, but only 0 through 3 in
            // RegLocator below. Keep this difference in mind if the rows are merged or copied.
            v.Rows.Add("Registry", "Root", "N", -1, 3, "", null, "", "", "The predefined root key for the registry value, one of rrkEnum.");
            // RegLocator.Name is nullable and Formatted, matching Registry.Name.
            v.Rows.Add("RegLocator", "Name", "Y", null, null, "", null, "Formatted", "", "The registry value name.");
            // RegLocator.Type takes 0, 1 or 2, the same range as IniLocator.Type.
            v.Rows.Add("RegLocator", "Type", "Y", 0, 2, "", null, "", "", "An integer value that determines if the registry value is a filename or a directory location or to be used as is w/o interpretation.");
            v.Rows.Add("RegLocator", "Key", "N", null, null, "", null, "RegPath", "", "The key for the registry value.");
            v.Rows.Add("RegLocator", "Signature_", "N", null, null, "", null, "Identifier", "", "The table key. The Signature_ represents a unique file signature and is also the foreign key in the Signature table. If the type is null, the registry values refers a directory, and _Signature is not a foreign key.");
            v.Rows.Add("RegLocator", "Root", "N", 0, 3, "", null, "", "", "The predefined root key for the registry value, one of rrkEnum.");
            // InstallMode accepts only 1, 2 or 3, so 0 fails.
            v.Rows.Add("RemoveFile", "InstallMode", "N", null, null, "", null, "", "1;2;3", "Installation option, one of iimEnum.");
            v.Rows.Add("RemoveFile", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key referencing Component that controls the file to be removed.");
            // FileName is nullable, so a RemoveFile entry may name no file.
            v.Rows.Add("RemoveFile", "FileName", "Y", null, null, "", null, "WildCardFilename", "", "Name of the file to be removed.");
            v.Rows.Add("RemoveFile", "FileKey", "N", null, null, "", null, "Identifier", "", "Primary key used to identify a particular file entry");
            // DirProperty is required here, unlike the nullable DirProperty of IniFile.
            v.Rows.Add("RemoveFile", "DirProperty", "N", null, null, "", null, "Identifier", "", "Name of a property whose value is assumed to resolve to the full pathname to the folder of the file to be removed.");
            // Value is nullable. The description requires it for one Action value, but no row
            // links Value to Action.
            v.Rows.Add("RemoveIniFile", "Value", "Y", null, null, "", null, "Formatted", "", "The value to be deleted. The value is required when Action is iifIniRemoveTag");
            // RemoveIniFile allows only actions 2 and 4. IniFile above allows 0, 1 and 3, so the
            // two sets do not overlap.
            v.Rows.Add("RemoveIniFile", "Action", "N", null, null, "", null, "", "2;4", "The type of modification to be made, one of iifEnum.");
            // RemoveIniFile's Key, FileName, Section and DirProperty rows match those of IniFile.
            v.Rows.Add("RemoveIniFile", "Key", "N", null, null, "", null, "Formatted", "", "The .INI file key below Section.");
            v.Rows.Add("RemoveIniFile", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key into the Component table referencing component that controls the deletion of the .INI value.");
            v.Rows.Add("RemoveIniFile", "FileName", "N", null, null, "", null, "Filename", "", "The .INI file name in which to delete the information");
            v.Rows.Add("RemoveIniFile", "DirProperty", "Y", null, null, "", null, "Identifier", "", "Foreign key into the Directory table denoting the directory where the .INI file is.");
            v.Rows.Add("RemoveIniFile", "Section", "N", null, null, "", null, "Formatted", "", "The .INI file Section.");
            v.Rows.Add("RemoveIniFile", "RemoveIniFile", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized token.");
            // RemoveRegistry repeats the Name, Key, Component_ and Root rows of Registry, without
            // the Value column.
            v.Rows.Add("RemoveRegistry", "Name", "Y", null, null, "", null, "Formatted", "", "The registry value name.");
            v.Rows.Add("RemoveRegistry", "Key", "N", null, null, "", null, "RegPath", "", "The key for the registry value.");
            v.Rows.Add("RemoveRegistry", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key into the Component table referencing component that controls the deletion of the registry value.");
            v.Rows.Add("RemoveRegistry", "Root", "N", -1, 3, "", null, "", "", "The predefined root key for the registry value, one of rrkEnum");
            v.Rows.Add("RemoveRegistry", "RemoveRegistry", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized token.");
            // ReserveCost.Component_ is required.
            v.Rows.Add("ReserveCost", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Reserve a specified amount of space if this component is to be installed.");
            v.Rows.Add("ReserveCost", "ReserveFolder", "Y", null, null, "", null, "Identifier", "", "Name of a property whose value is assumed to resolve to the full path to the destination directory");
            v.Rows.Add("ReserveCost", "ReserveKey", "N", null, null, "", null, "Identifier", "", "Primary key that uniquely identifies a particular ReserveCost record");
            // ReserveLocal and ReserveSource accept 0 through Int32.MaxValue and are both
            // required, so an entry that reserves only one kind of space must still fill in the
            // other, for example with 0.
            v.Rows.Add("ReserveCost", "ReserveLocal", "N", 0, Int32.MaxValue, "", null, "", "", "Disk space to reserve if linked component is installed locally.");
            v.Rows.Add("ReserveCost", "ReserveSource", "N", 0, Int32.MaxValue, "", null, "", "", "Disk space to reserve if linked component is installed to run from the source location.");
            // SelfReg.File_ links to File, and Cost below is nullable over 0 through 32767.
            v.Rows.Add("SelfReg", "File_", "N", null, null, "File", 1, "Identifier", "", "Foreign key into the File table denoting the module that needs to be registered.");
            v.Rows.Add("SelfReg", "Cost", "Y", 0, 32767, "", null, "", "", "The cost of registering the module.");
            // The ban on commas and spaces is stated only in the description; the category is
            // Text, so these rows do not reject them.
            v.Rows.Add("ServiceControl", "Name", "N", null, null, "", null, "Text", "", "Name of a service. Comma and space are invalid");
            // The upper bound is the sum of every flag listed in the description: 0x1 + 0x2 + 0x8
            // + 0x10 + 0x20 + 0x80 = 1 + 2 + 8 + 16 + 32 + 128 = 187. Only a range is checked, so
            // an unlisted value such as 4 still lies within 0-187 and passes.
            v.Rows.Add("ServiceControl", "Event", "N", 0, 187, "", null, "", "", "Bit field:  Install:  0x1 = Start, 0x2 = Stop, 0x8 = Delete, Uninstall: 0x10 = Start, 0x20 = Stop, 0x80 = Delete");
            // Component_ is required here and in ServiceInstall below.
            v.Rows.Add("ServiceControl", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Required foreign key into the Component Table that controls the startup of the service");
            v.Rows.Add("ServiceControl", "ServiceControl", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized token.");
            // Arguments is Formatted here but Text in ServiceInstall.Arguments below.
            v.Rows.Add("ServiceControl", "Arguments", "Y", null, null, "", null, "Formatted", "", "Arguments for the service.  Separate by [~].");
            // Wait accepts only 0 or 1 and may be null.
            v.Rows.Add("ServiceControl", "Wait", "Y", 0, 1, "", null, "", "", "Boolean for whether to wait for the service to fully start");
            // Name is required Text, while DisplayName below is the nullable external name.
            v.Rows.Add("ServiceInstall", "Name", "N", null, null, "", null, "Text", "", "Internal Name of the Service");
            // Description is nullable with no category, so any value passes.
            v.Rows.Add("ServiceInstall", "Description", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("ServiceInstall", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Required foreign key into the Component Table that controls the startup of the service");
            v.Rows.Add("ServiceInstall", "Arguments", "Y", null, null, "", null, "Text", "", "Arguments to include in every start of the service, passed to WinMain");
            v.Rows.Add("ServiceInstall", "ServiceInstall", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized token.");
            // The separator [~] and the closing [~][~] are rules written only in the description.
            // No Set or Category here enforces them.
            v.Rows.Add("ServiceInstall", "Dependencies", "Y", null, null, "", null, "Text", "", "Other services this depends on to start.  Separate by [~], and end with [~][~]");
            v.Rows.Add("ServiceInstall", "DisplayName", "Y", null, null, "", null, "Text", "", "External Name of the Service");
            // ErrorControl and ServiceType use the symmetric signed range from -2147483647 to
            // Int32.MaxValue and are required.
            v.Rows.Add("ServiceInstall", "ErrorControl", "N", -2147483647, Int32.MaxValue, "", null, "", "", "Severity of error if service fails to start");
            v.Rows.Add("ServiceInstall", "LoadOrderGroup", "Y", null, null, "", null, "Text", "", "LoadOrderGroup");
            // Password is nullable Text, and nothing here ties it to StartName.
            v.Rows.Add("ServiceInstall", "Password", "Y", null, null, "", null, "Text", "", "password to run service with.  (with StartName)");
            v.Rows.Add("ServiceInstall", "ServiceType", "N", -2147483647, Int32.MaxValue, "", null, "", "", "Type of the service");
            v.Rows.Add("ServiceInstall", "StartName", "Y", null, null, "", null, "Text", "", "User or object name to run service as");
            // StartType accepts 0 through 3.
            v.Rows.Add("ServiceInstall", "StartType", "N", 0, 3, "", null, "", "", "Type of the service");
            // Shortcut.Name is required and held to Filename.
            v.Rows.Add("Shortcut", "Name", "N", null, null, "", null, "Filename", "", "The name of the shortcut to be created.");
            v.Rows.Add("Shortcut", "Description", "Y", null, null, "", null, "Text", "", "The description for the shortcut.");
            // Directory_ is required and must match a Directory key.
            v.Rows.Add("Shortcut", "Directory_", "N", null, null, "Directory", 1, "Identifier", "", "Foreign key into the Directory table denoting the directory where the shortcut file is created.");
            v.Rows.Add("Shortcut", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Foreign key into the Component table denoting the component whose selection gates the shortcut creation/deletion.");
            // Icon_ is nullable and its KeyTable is Icon.
            v.Rows.Add("Shortcut", "Icon_", "Y", null, null, "Icon", 1, "Identifier", "", "Foreign key into the File table denoting the external icon file for the shortcut.");
            v.Rows.Add("Shortcut", "IconIndex", "Y", -32767, 32767, "", null, "", "", "The icon index for the shortcut.");
            // Target uses the Shortcut category, the only row here that does.
            v.Rows.Add("Shortcut", "Target", "N", null, null, "", null, "Shortcut", "", "The shortcut target. This is usually a property that is expanded to a file or a folder that the shortcut points to.");
            v.Rows.Add("Shortcut", "Arguments", "Y", null, null, "", null, "Formatted", "", "The command-line arguments for the shortcut.");
            v.Rows.Add("Shortcut", "Shortcut", "N", null, null, "", null, "Identifier", "", "Primary key, non-localized token.");
            // Hotkey holds the virtual-key code in the low byte and the modifier flags in the high
            // byte. The value is high * 256 + low, and the upper bound 32767 limits the modifier
            // byte to at most 127.
            v.Rows.Add("Shortcut", "Hotkey", "Y", 0, 32767, "", null, "", "", "The hotkey for the shortcut. It has the virtual-key code for the key in the low-order byte, and the modifier flags in the high-order byte. ");
            // ShowCmd may only be 1, 3 or 7, matched as text against the set.
            v.Rows.Add("Shortcut", "ShowCmd", "Y", null, null, "", null, "", "1;3;7", "The show command for the application window. The following values may be used.");
            // WkDir is a nullable Identifier with no KeyTable.
            v.Rows.Add("Shortcut", "WkDir", "Y", null, null, "", null, "Identifier", "", "Name of property defining location of working directory.");
            // Signature.FileName is required and held to Filename, like File.FileName.
            v.Rows.Add("Signature", "FileName", "N", null, null, "", null, "Filename", "", "The name of the file. This may contain a 'short name|long name' pair.");
            v.Rows.Add("Signature", "Signature", "N", null, null, "", null, "Identifier", "", "The table key. The Signature represents a unique file signature.");
            v.Rows.Add("Signature", "Languages", "Y", null, null, "", null, "Language", "", "The languages supported by the file.");
            // MaxDate and MinDate share the range 0 through Int32.MaxValue, as do MaxSize and
            // MinSize; nothing here requires the minimum to be at most the maximum.
            v.Rows.Add("Signature", "MaxDate", "Y", 0, Int32.MaxValue, "", null, "", "", "The maximum creation date of the file.");
            v.Rows.Add("Signature", "MaxSize", "Y", 0, Int32.MaxValue, "", null, "", "", "The maximum size of the file. ");
            // MaxVersion and MinVersion are Text rather than Version.
            v.Rows.Add("Signature", "MaxVersion", "Y", null, null, "", null, "Text", "", "The maximum version of the file.");
            v.Rows.Add("Signature", "MinDate", "Y", 0, Int32.MaxValue, "", null, "", "", "The minimum creation date of the file.");
            v.Rows.Add("Signature", "MinSize", "Y", 0, Int32.MaxValue, "", null, "", "", "The minimum size of the file.");
            v.Rows.Add("Signature", "MinVersion", "Y", null, null, "", null, "Text", "", "The minimum version of the file.");
            v.Rows.Add("TypeLib", "Description", "Y", null, null, "", null, "Text", "", "");
            // TypeLib requires a feature and a component, while Directory_ may be null.
            v.Rows.Add("TypeLib", "Feature_", "N", null, null, "Feature", 1, "Identifier", "", "Required foreign key into the Feature Table, specifying the feature to validate or install in order for the type library to be operational.");
            v.Rows.Add("TypeLib", "Directory_", "Y", null, null, "Directory", 1, "Identifier", "", "Optional. The foreign key into the Directory table denoting the path to the help file for the type library.");
            v.Rows.Add("TypeLib", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Required foreign key into the Component Table, specifying the component for which to return a path when called through LocateComponent.");
            // Language is required and runs from 0 through 32767.
            v.Rows.Add("TypeLib", "Language", "N", 0, 32767, "", null, "", "", "The language of the library.");
            // Version packs the major number into the upper 8 bits and the minor number into the
            // lower 8 bits. Version 2.5 is stored as 2*256 + 5 = 517.
            v.Rows.Add("TypeLib", "Version", "Y", 0, 32767, "", null, "", "", "The version of the library. The major version is in the upper 8 bits of the short integer. The minor version is in the lower 8 bits.");
            // Cost is nullable over 0 through Int32.MaxValue.
            v.Rows.Add("TypeLib", "Cost", "Y", 0, Int32.MaxValue, "", null, "", "", "The cost associated with the registration of the typelib. This column is currently optional.");
            // LibID is a required Guid.
            v.Rows.Add("TypeLib", "LibID", "N", null, null, "", null, "Guid", "", "The GUID that represents the library.");
            // Verb.Sequence is nullable over 0 through 32767 and does not share the -4 lower bound
            // of the sequence tables.
            v.Rows.Add("Verb", "Sequence", "Y", 0, 32767, "", null, "", "", "Order within the verbs for a particular extension. Also used simply to specify the default verb.");
            v.Rows.Add("Verb", "Argument", "Y", null, null, "", null, "Formatted", "", "Optional value for the command arguments.");
            // Extension_ is required and links to key column 1 of Extension.
            v.Rows.Add("Verb", "Extension_", "N", null, null, "Extension", 1, "Identifier", "", "The extension associated with the table row.");
            v.Rows.Add("Verb", "Verb", "N", null, null, "", null, "Text", "", "The verb for the command.");
            v.Rows.Add("Verb", "Command", "Y", null, null, "", null, "Formatted", "", "The command text.");
            // CertData has no category, and MsiDigitalSignature.DigitalCertificate_ below links to
            // the DigitalCertificate key here.
            v.Rows.Add("MsiDigitalCertificate", "CertData", "N", null, null, "", null, "", "", "binary representation of digital certificate");
            v.Rows.Add("MsiDigitalCertificate", "DigitalCertificate", "N", null, null, "", null, "Identifier", "", "Identifies digital signature certificate");
            // In WiseWildcard the key column WiseWildcard is nullable while Path, Feature_ and
            // Directory_ are required; none of them has a KeyTable or category.
            v.Rows.Add("WiseWildcard", "Condition", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseWildcard", "Attributes", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseWildcard", "Path", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseWildcard", "Feature_", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseWildcard", "Directory_", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseWildcard", "WiseWildcard", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseWildcard", "Includes", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseWildcard", "Excludes", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseWildcard", "CompAttributes", "Y", null, null, "", null, "", "", "");
            // WiseSourcePath.File_ is Text with no KeyTable, so these rows do not link it to File.
            v.Rows.Add("WiseSourcePath", "Attributes", "N", null, null, "", null, "", "", "The flags for this file.");
            v.Rows.Add("WiseSourcePath", "File_", "N", null, null, "", null, "Text", "", "Foreign key into the File table denoting the file for the source pathname.");
            v.Rows.Add("WiseSourcePath", "SourcePath", "N", null, null, "", null, "Text", "", "The pathname to the file on the source computer.");
            v.Rows.Add("WiseSourcePath", "Date", "N", null, null, "", null, "", "", "The date/time modified of the source file.");
            // WiseMediaOptions requires Type and Option and allows Value to be null.
            v.Rows.Add("WiseMediaOptions", "Type", "N", null, null, "", null, "", "", "The type of media option.");
            v.Rows.Add("WiseMediaOptions", "Value", "Y", null, null, "", null, "", "", "The value for the media option.");
            v.Rows.Add("WiseMediaOptions", "Option", "N", null, null, "", null, "", "", "The name of the media option.");
            // Every WiseStreamFiles column is nullable with no other rule.
            v.Rows.Add("WiseStreamFiles", "Name", "Y", null, null, "", null, "", "", "The name of the stream.");
            v.Rows.Add("WiseStreamFiles", "Attributes", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseStreamFiles", "Path", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseStreamFiles", "Size", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseStreamFiles", "Date", "Y", null, null, "", null, "", "", "");
            // WiseFeatureCondition.Feature_ is required but has no KeyTable.
            v.Rows.Add("WiseFeatureCondition", "Condition", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseFeatureCondition", "Feature_", "N", null, null, "", null, "", "", "");
            // Table and SignObject are required. SignObject points into whichever table Table
            // names, so, like LockObject in LockPermissions, it has no fixed KeyTable.
            v.Rows.Add("MsiDigitalSignature", "Table", "N", null, null, "", null, "", "", "Specifies the table that is digitally signed");
            // Hash is nullable with no category.
            v.Rows.Add("MsiDigitalSignature", "Hash", "Y", null, null, "", null, "", "", "binary representation of the hash");
            // This reference names a KeyTable and KeyColumn but leaves Category empty, so only the
            // link is checked, not the format of the value.
            v.Rows.Add("MsiDigitalSignature", "DigitalCertificate_", "N", null, null, "MsiDigitalCertificate", 1, "", "", "foreign key into MsiDigitalCertificate table");
            v.Rows.Add("MsiDigitalSignature", "SignObject", "N", null, null, "", null, "", "", "foreign key into table specified in Table column");
            // WiseLanguage requires only Language; every other column may be null.
            v.Rows.Add("WiseLanguage", "Attributes", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLanguage", "Language", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLanguage", "AttributesEx", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLanguage", "TransFile", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLanguage", "DestFile", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLanguage", "LanguageID", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLanguage", "Release_", "Y", null, null, "", null, "", "", "");
            // Of the WiseRelease columns, only Release is marked N; all the others pass with any
            // value or null.
            v.Rows.Add("WiseRelease", "Description", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "Attributes", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "InstMsiWUrl", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "InstMsiUrl", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "MsiUrl", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "FileName", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "Password", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "Release", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "BaseRelease", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "BaseMedia", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "BaseLanguage", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "DotNetFXUrl", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "InstMsiVersion", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "InstMsiWVersion", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "DotNetVersion", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "DotNetFXUpdateUrl", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "ProjectPath", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseRelease", "ProjectName", "Y", null, null, "", null, "", "", "");
            // WiseReleaseOverride, WiseReleaseExclude and WiseReleaseMediaInclude each require
            // Release_ and leave the rest nullable.
            v.Rows.Add("WiseReleaseOverride", "Table", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseOverride", "Value", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseOverride", "Release_", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseOverride", "KeyValue", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseExclude", "Table", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseExclude", "Release_", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseExclude", "KeyValue", "Y", null, null, "", null, "", "", "");
            // WiseReleaseMedia requires Release_ and MediaName.
            v.Rows.Add("WiseReleaseMedia", "Attributes", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMedia", "Size", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMedia", "DiskId", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMedia", "Release_", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMedia", "MediaName", "N", null, null, "", null, "", "", "");
            // WiseReleaseMediaDest requires Order and Release_. Order has no range here, unlike
            // the list Order columns above.
            v.Rows.Add("WiseReleaseMediaDest", "Order", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMediaDest", "DiskPrompt", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMediaDest", "VolumeLabel", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMediaDest", "Release_", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMediaDest", "MediaName_", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMediaDest", "DestDir", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMediaInclude", "Table", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMediaInclude", "Release_", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMediaInclude", "KeyValue", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseReleaseMediaInclude", "MediaName_", "Y", null, null, "", null, "", "", "");
            // WiseModuleConfiguration requires Name_ and ModuleID_, while Value may be null.
            v.Rows.Add("WiseModuleConfiguration", "Value", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseModuleConfiguration", "Name_", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseModuleConfiguration", "ModuleID_", "N", null, null, "", null, "", "", "");
            // MsiAssemblyName.Name is required, while Value may be null.
            v.Rows.Add("MsiAssemblyName", "Name", "N", null, null, "", null, "", "", "");
            v.Rows.Add("MsiAssemblyName", "Value", "Y", null, null, "", null, "", "", "");
            // Foreign-key rows from here on have an empty Category, unlike most earlier key rows,
            // which use Identifier.
            v.Rows.Add("MsiAssemblyName", "Component_", "N", null, null, "Component", 1, "", "", "Component that contains the .NET assembly.");
            // MsiAssembly.Attributes is required with no set or range, so values other than the 1
            // and 0 named in the description still pass.
            v.Rows.Add("MsiAssembly", "Attributes", "N", null, null, "", null, "", "", "1 for Win32 assembly, 0 for .NET assembly.");
            // MsiAssembly's links use the Identifier category with KeyColumn 1, to Feature,
            // Component and File.
            v.Rows.Add("MsiAssembly", "Feature_", "N", null, null, "Feature", 1, "Identifier", "", "The feature to be installed when the assembly is faulted-in.");
            v.Rows.Add("MsiAssembly", "Component_", "N", null, null, "Component", 1, "Identifier", "", "Component that installs the assembly.");
            // File_Application and File_Manifest are nullable links to File.
            v.Rows.Add("MsiAssembly", "File_Application", "Y", null, null, "File", 1, "Identifier", "", "File directory for private-use assembly.");
            v.Rows.Add("MsiAssembly", "File_Manifest", "Y", null, null, "File", 1, "Identifier", "", "Specifies the manifest for the .NET assembly.");
            // Complus.Component_ is required but has no KeyTable.
            v.Rows.Add("Complus", "Component_", "N", null, null, "", null, "", "", "");
            v.Rows.Add("Complus", "ExpType", "Y", null, null, "", null, "", "", "");
            // Upgrade requires Attributes, UpgradeCode and ActionProperty; the version bounds,
            // Language and Remove may be null.
            v.Rows.Add("Upgrade", "Attributes", "N", null, null, "", null, "", "", "");
            v.Rows.Add("Upgrade", "Remove", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("Upgrade", "Language", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("Upgrade", "UpgradeCode", "N", null, null, "", null, "", "", "");
            v.Rows.Add("Upgrade", "VersionMin", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("Upgrade", "VersionMax", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("Upgrade", "ActionProperty", "N", null, null, "", null, "", "", "");
            // Both IsolatedComponent columns are required and have no KeyTable.
            v.Rows.Add("IsolatedComponent", "Component_Shared", "N", null, null, "", null, "", "", "");
            v.Rows.Add("IsolatedComponent", "Component_Application", "N", null, null, "", null, "", "", "");
            // Rows from here to the end give only the table name, the column name and whether the
            // column is nullable. Those columns are checked for null and nothing else.
            v.Rows.Add("WiseLangString", "Table", "N", null, null, "", null, "", "", "");
            // X, Y, Width and Height here are nullable with no range, unlike the Control geometry
            // columns.
            v.Rows.Add("WiseLangString", "X", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLangString", "Y", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLangString", "Width", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLangString", "Height", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLangString", "Text", "Y", null, null, "", null, "", "", "");
            // Column, LanguageID and Keys are required along with Table.
            v.Rows.Add("WiseLangString", "Column", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLangString", "LanguageID", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLangString", "Dirty", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseLangString", "Keys", "N", null, null, "", null, "", "", "");
            // WiseAdvertising requires only Component_.
            v.Rows.Add("WiseAdvertising", "Attributes", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseAdvertising", "Component_", "N", null, null, "", null, "", "", "");
            v.Rows.Add("WiseAdvertising", "SourcePath", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseAdvertising", "Date", "Y", null, null, "", null, "", "", "");
            // WiseSequence.Sequence is nullable with no bounds, unlike the -4 through 32767 of the
            // six sequence tables.
            v.Rows.Add("WiseSequence", "Table", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseSequence", "Type", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseSequence", "Condition", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseSequence", "Sequence", "Y", null, null, "", null, "", "", "");
            v.Rows.Add("WiseSequence", "Text", "Y", null, null, "", null, "", "", "");
            // SubSequence is the last row appended, and the method returns without reporting how
            // many rows it added.
            v.Rows.Add("WiseSequence", "SubSequence", "Y", null, null, "", null, "", "", "");
        }
    }
}
