/*
 * Checks that the labelled text box clamps its numeric value to its limits.
 */
using LorroviaControl;
using Xunit;

namespace Tests
{
    public class ControlTests
    {
        [Fact]
        public void ValueDoubleIsKeptWithinMinAndMax()
        {
            JLabelTextBox box = new JLabelTextBox();
            box.MinValue = 0.001m;
            box.MaxValue = 1000m;

            box.EditText = "2.5";
            Assert.Equal(2.5, box.ValueDouble);
            // A value above MaxValue comes back as 1000; a value below MinValue, and empty text,
            // come back as 0.001.
            box.EditText = "5000";
            Assert.Equal(1000.0, box.ValueDouble);
            box.EditText = "-3";
            Assert.Equal(0.001, box.ValueDouble);
            box.EditText = "";
            Assert.Equal(0.001, box.ValueDouble);
        }
    }
}
