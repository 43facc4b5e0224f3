/*
 * Checks clsCommonFunction.funReturnSingleValue. After seeding two note rows, it asks for column
 * body where code='b' and expects that row's value back.
 */
using PdeClassLibrary;
using Xunit;

namespace Tests
{
    public class CommonFunctionTests
    {
        private readonly string schema = Db.Schema("t_common");

        [Fact]
        public void FunReturnSingleValueReadsBackARowTheCallerPutIn()
        {
            Db.Exec("CREATE TABLE IF NOT EXISTS t_common.note (code text, body text); DELETE FROM t_common.note; INSERT INTO t_common.note VALUES ('a', 'first'), ('b', 'second')");
            string value = new clsCommonFunction().funReturnSingleValue(Db.Name, schema + ".note", "body", "code='b'", "");
            Assert.Equal("second", value);
        }
    }
}
