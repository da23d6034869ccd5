/*
 * Checks that each table class produces the CREATE TABLE query of the standard Windows Installer
 * schema for its table. Tables supplies pairs of a freshly built table object and the exact
 * expected query, and the theory compares them character for character. Column order, types such
 * as CHAR(72), SHORT, LONG and LONGCHAR, the NOT NULL and LOCALIZABLE flags, and the primary key
 * list must all match.
 */
using System.Collections.Generic;
using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class TableSchemaTests
    {
        /// <summary>
        /// Each yielded array is one test case: the table object, then the expected query.
        /// </summary>
        public static IEnumerable<object[]> Tables()
        {
            yield return new object[] { new T_Component(true, null), "CREATE TABLE `Component` (`Component` CHAR(72) NOT NULL, `ComponentId` CHAR(38), "
                + "`Directory_` CHAR(72) NOT NULL, `Attributes` SHORT NOT NULL, `Condition` CHAR(255), `KeyPath` CHAR(72) PRIMARY KEY `Component`)" };
            yield return new object[] { new T_Registry(true, null), "CREATE TABLE `Registry` (`Registry` CHAR(72) NOT NULL, `Root` SHORT NOT NULL, "
                + "`Key` CHAR(255) NOT NULL LOCALIZABLE, `Name` CHAR(255) LOCALIZABLE, `Value` LONGCHAR LOCALIZABLE, `Component_` CHAR(72) NOT NULL "
                + "PRIMARY KEY `Registry`)" };
            yield return new object[] { new T_Feature(true, null), "CREATE TABLE `Feature` (`Feature` CHAR(38) NOT NULL, `Feature_Parent` CHAR(38), "
                + "`Title` CHAR(64) LOCALIZABLE, `Description` CHAR(255) LOCALIZABLE, `Display` SHORT, `Level` SHORT NOT NULL, `Directory_` CHAR(72), "
                + "`Attributes` SHORT NOT NULL PRIMARY KEY `Feature`)" };
            // Control and _Validation have two-column primary keys, listed comma-separated after
            // PRIMARY KEY.
            yield return new object[] { new T_Control(true), "CREATE TABLE `Control` (`Dialog_` CHAR(72) NOT NULL, `Control` CHAR(50) NOT NULL, "
                + "`Type` CHAR(20) NOT NULL, `X` SHORT NOT NULL, `Y` SHORT NOT NULL, `Width` SHORT NOT NULL, `Height` SHORT NOT NULL, `Attributes` LONG, "
                + "`Property` CHAR(72), `Text` LONGCHAR LOCALIZABLE, `Control_Next` CHAR(50), `Help` CHAR(50) LOCALIZABLE PRIMARY KEY `Dialog_`, `Control`)" };
            yield return new object[] { new T_Dialog(true, null), "CREATE TABLE `Dialog` (`Dialog` CHAR(72) NOT NULL, `HCentering` SHORT NOT NULL, "
                + "`VCentering` SHORT NOT NULL, `Width` SHORT NOT NULL, `Height` SHORT NOT NULL, `Attributes` LONG, `Title` CHAR(128) LOCALIZABLE, "
                + "`Control_First` CHAR(50) NOT NULL, `Control_Default` CHAR(50), `Control_Cancel` CHAR(50) PRIMARY KEY `Dialog`)" };
            yield return new object[] { new T_InstallExecuteSequence(true), "CREATE TABLE `InstallExecuteSequence` (`Action` CHAR(72) NOT NULL, "
                + "`Condition` CHAR(255), `Sequence` SHORT PRIMARY KEY `Action`)" };
            yield return new object[] { new T_Property(true), "CREATE TABLE `Property` (`Property` CHAR(72) NOT NULL, "
                + "`Value` LONGCHAR NOT NULL LOCALIZABLE PRIMARY KEY `Property`)" };
            yield return new object[] { new T__Validation(true), "CREATE TABLE `_Validation` (`Table` CHAR(32) NOT NULL, `Column` CHAR(32) NOT NULL, "
                + "`Nullable` CHAR(4) NOT NULL, `MinValue` LONG, `MaxValue` LONG, `KeyTable` CHAR(255), `KeyColumn` SHORT, `Category` CHAR(32), "
                + "`Set` CHAR(255), `Description` CHAR(255) PRIMARY KEY `Table`, `Column`)" };
        }

        [Theory]
        [MemberData(nameof(Tables))]
        public void NewTableQueryGivesTheStandardSchema(Table table, string expected)
        {
            // The query is produced from the table object alone, with no database open.
            Assert.Equal(expected, table.getNewTableQuery());
        }
    }
}
