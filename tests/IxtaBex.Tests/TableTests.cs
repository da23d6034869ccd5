using IxtaBex;
using Xunit;

namespace IxtaBex.Tests
{
    public class TableTests
    {
        [Fact]
        public void NewTableQueryGivesTypesNullsAndKeys()
        {
            Assert.Equal("CREATE TABLE `Upgrade` (`UpgradeCode` CHAR(38) NOT NULL, `VersionMin` CHAR(20), `VersionMax` CHAR(20), "
                + "`Language` LONGCHAR, `Attributes` LONG NOT NULL, `Remove` LONGCHAR, `ActionProperty` CHAR(72) NOT NULL "
                + "PRIMARY KEY `UpgradeCode`, `VersionMin`, `VersionMax`, `Language`, `Attributes`)",
                new T_Upgrade(true).getNewTableQuery());
            Assert.Equal("CREATE TABLE `UIText` (`Key` CHAR(72) NOT NULL, `Text` CHAR(255) LOCALIZABLE PRIMARY KEY `Key`)",
                new T_UIText(true).getNewTableQuery());
        }
    }
}
