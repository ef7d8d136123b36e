/*
 * Tests drive the status port, serial command and output command editors with scripted clicks and
 * text entries, then check what each editor returns or leaves behind after OK and after Cancel.
 * Each test first queues its steps with Steps, which only starts a UI timer and returns. The
 * blocking editor call that follows then runs the modal loop in which the timer's ticks fire those
 * steps. Find, Set, Click and Menu locate controls by name on the form each step receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.Driver;
using mineTix.Common.MonitorConfiguration;
using mineTix.Common.WinControls;
using Xunit;

namespace mineTix.Tests
{
    /// <summary>
    /// Drives the device command editors of the controls library as a user would: each step runs
    /// on the next dialog of its type once that dialog is on screen.
    /// </summary>
    public class DeviceCommandEditorTests
    {
        [Fact]
        public void StatusPortEditor_AddsAndEditsOnOk_CancelLeavesPort()
        {
            // The port starts with one command, "Power", so the later edit step selects list item
            // 0 to reach it.
            tvPortConfiguration port = new tvPortConfiguration(tvPortType.Status, 74);
            port.Driver = new tvDeviceStatus();
            port.Driver.Commands.Add(new tvDeviceCommandStatus { Name = "Power" });

            // The option step follows the add of "Lamp" without selecting a command, and the
            // assertions expect the option on Commands[1], the newly added command; the edit step
            // then selects item 0 itself.
            Steps(
                Step<frmAddStatus>(f => Click(f, "btnCommadAdd")),
                Step<frmDeviceCommandStatus>(f => { Set(f, "txtCommandName", "Lamp"); Find<ComboBox>(f, "cboDataType").SelectedIndex = 3; Click(f, "btnOk"); }),
                Step<frmAddStatus>(f => Click(f, "btnOptionAdd")),
                Step<frmDeviceCommandStatusOption>(f => { Set(f, "txtOptionName", "On"); Find<CheckBox>(f, "chkNoBroadcast").Checked = true; Click(f, "btnOk"); }),
                Step<frmAddStatus>(f => { Find<ListView>(f, "listViewCommand").Items[0].Selected = true; Click(f, "btnCommandEdit"); }),
                Step<frmDeviceCommandStatus>(f => { Set(f, "txtCommandName", "Power 2"); Click(f, "btnOk"); }),
                Step<frmAddStatus>(f => Click(f, "btnOk")));
            // Returns true only after the final OK step; the ref port is then expected to carry
            // both the added and the edited command.
            Assert.True(new frmAddStatus().ShowStatusPortConfiguration(ref port));

            // The edit renamed item 0 in place and the add appended, giving the order "Power 2"
            // then "Lamp".
            Assert.Equal(new[] { "Power 2", "Lamp" }, port.Driver.Commands.Cast<IDeviceCommand>().Select(c => c.Name));
            Assert.Equal("On", port.Driver.Commands[1].Options[0].Name);

            // Kept so the cancelled run can be checked to hand back this same object rather than
            // an edited copy.
            tvPortConfiguration before = port;
            Steps(
                Step<frmAddStatus>(f => Click(f, "btnCommadAdd")),
                Step<frmDeviceCommandStatus>(f => { Set(f, "txtCommandName", "Extra"); Click(f, "btnOk"); }),
                Step<frmAddStatus>(f => Click(f, "btnCancel")));
            // "Extra" is added inside the dialog, yet after Cancel the test expects false, the
            // same port object and still two commands, so nothing the dialog adds may reach the
            // passed driver before OK.
            Assert.False(new frmAddStatus().ShowStatusPortConfiguration(ref port));
            Assert.Same(before, port);
            Assert.Equal(2, port.Driver.Commands.Count);
        }

        [Fact]
        public void SerialCommandEditor_AddsOptionAndReplaces_CancelLeavesCommand()
        {
            // Find and replace turns "ON" into "1" in the option's transmit text; in this source
            // "\\r" is a backslash and an r, not a carriage return, so "PWR ON\\r" becomes "PWR
            // 1\\r".
            Steps(
                Step<frmDeviceCommandSerial>(f => { Set(f, "txtCommandName", "Power"); Menu(f, "Add"); }),
                Step<frmDeviceCommandSerialOption>(f => { Set(f, "txtOptionName", "On"); Set(f, "txtTX", "PWR ON\\r"); Click(f, "btnOk"); }),
                Step<frmDeviceCommandSerial>(f => Menu(f, "Find and Replace")),
                Step<frmDeviceCommandFindReplace>(f => { Set(f, "txtFind", "ON"); Set(f, "txtReplace", "1"); Click(f, "btnOk"); }),
                Step<frmDeviceCommandSerial>(f => Click(f, "btnOk")));
            // CommandAdd returns after the final OK step; the cast expects the serial editor to
            // build a serial command.
            tvDeviceCommandSerial command = (tvDeviceCommandSerial)new frmDeviceCommandSerial().CommandAdd();

            Assert.Equal("Power", command.Name);
            // Single fails if the add menu produced no option or more than one.
            tvDeviceCommandSerialOption option = (tvDeviceCommandSerialOption)command.Options.Cast<IDeviceCommandOption>().Single();
            Assert.Equal("On", option.Name);
            Assert.Equal("PWR 1\\r", option.Transmit);

            // Held in an IDeviceCommand variable because CommandUpdate takes it by ref.
            IDeviceCommand edited = command;
            // After a rename is cancelled, the test expects false and the name "Power" kept.
            Steps(Step<frmDeviceCommandSerial>(f => { Set(f, "txtCommandName", "Off"); Click(f, "btnCancel"); }));
            Assert.False(new frmDeviceCommandSerial().CommandUpdate(ref edited));
            Assert.Equal("Power", edited.Name);

            // OK with a transmit text that is no byte stream shows a message and keeps the editor open.
            Steps(
                Step<frmDeviceCommandSerial>(f => { Set(f, "txtCommandName", "Off"); Set(f, "txtTX", "\\xZZ"); Click(f, "btnOk"); }),
                new KeyValuePair<Type, Action<Form>>(typeof(MessageBox).GetNestedType("MessageBoxForm", System.Reflection.BindingFlags.NonPublic), f => f.Close()),
                Step<frmDeviceCommandSerial>(f => { Set(f, "txtTX", "PWR OFF\\r"); Click(f, "btnOk"); }));
            // The message box step matches MessageBox's non-public nested form type, looked up by
            // reflection. Closing it returns to the serial editor, which is still open, where the
            // third step enters valid text. The name "Off" typed before the rejected OK carries
            // over to the accepted one.
            Assert.True(new frmDeviceCommandSerial().CommandUpdate(ref edited));
            Assert.Equal("Off", edited.Name);
            // The editor's own txtTX sets Transmit on the command itself, separate from each
            // option's transmit text.
            Assert.Equal("PWR OFF\\r", ((tvDeviceCommandSerial)edited).Transmit);
        }

        [Fact]
        public void OutputCommandEditor_AddsAndEditsOption_CancelLeavesCommand()
        {
            // The output editor's option list is also named listView1, so Menu works here; combo
            // index 1 and the text "5" are expected to arrive as Operation 1 and Time 5.
            Steps(
                Step<frmDeviceCommandOutput>(f => { Set(f, "txtCommandName", "Relay"); Menu(f, "Add"); }),
                Step<frmDeviceCommandOutputOption>(f => { Set(f, "txtOptionName", "Close"); Find<ComboBox>(f, "cboOperation").SelectedIndex = 1; Set(f, "txtTime", "5"); Click(f, "btnOk"); }),
                Step<frmDeviceCommandOutput>(f => Click(f, "btnOk")));
            // Each editor call in this test is built with the same IO_Type output kind.
            IDeviceCommand command = new frmDeviceCommandOutput(frmDeviceCommandOutputOption.OutputType.IO_Type).CommandAdd();

            Assert.Equal("Relay", command.Name);
            tvDeviceCommandOptionOutput option = (tvDeviceCommandOptionOutput)command.Options[0];
            Assert.Equal(new object[] { "Close", 1, 5 }, new object[] { option.Name, option.Operation, option.Time });

            // Menu acts on the list's current selection, so item 0 is selected first to make Edit
            // open that option.
            Steps(
                Step<frmDeviceCommandOutput>(f => { Find<ListView>(f, "listView1").Items[0].Selected = true; Menu(f, "Edit"); }),
                Step<frmDeviceCommandOutputOption>(f => { Set(f, "txtTime", "7"); Click(f, "btnOk"); }),
                Step<frmDeviceCommandOutput>(f => Click(f, "btnOk")));
            Assert.True(new frmDeviceCommandOutput(frmDeviceCommandOutputOption.OutputType.IO_Type).CommandUpdate(ref command));
            // Only the time changed; a fresh editor instance reads the option back from the passed
            // command and writes 7 into it.
            Assert.Equal(7, ((tvDeviceCommandOptionOutput)command.Options[0]).Time);

            Steps(Step<frmDeviceCommandOutput>(f => { Set(f, "txtCommandName", "Lamp"); Click(f, "btnCancel"); }));
            // Cancel after renaming to "Lamp" is expected to return false and keep "Relay".
            Assert.False(new frmDeviceCommandOutput(frmDeviceCommandOutputOption.OutputType.IO_Type).CommandUpdate(ref command));
            Assert.Equal("Relay", command.Name);
        }

        #region Dialog driving

        /// <summary>
        /// Pairs the dialog type with an action cast back to it; the tick handler compares the open
        /// form's exact type with this key, so a subclass of T would not match.
        /// </summary>
        private static KeyValuePair<Type, Action<Form>> Step<T>(Action<T> action) where T : Form
        {
            return new KeyValuePair<Type, Action<Form>>(typeof(T), f => action((T)f));
        }

        /// <summary>
        /// A timer picks the top open dialog that is not closing; when it has the type of the next
        /// step, the step is posted to it, so a step that opens a nested dialog does not block the
        /// timer. The timer stops after the last step; after 20 seconds it closes the open dialogs
        /// so that a missing dialog fails the test instead of hanging it.
        /// </summary>
        private static void Steps(params KeyValuePair<Type, Action<Form>>[] steps)
        {
            // Steps run strictly in order: the head step waits until its dialog type is on top,
            // and later steps are not looked at until it has run.
            Queue<KeyValuePair<Type, Action<Form>>> queue = new Queue<KeyValuePair<Type, Action<Form>>>(steps);
            Timer timer = new Timer { Interval = 100 };
            // Counts from the start of the whole sequence and is never reset per step, so the time
            // limit covers all steps together.
            int ticks = 0;
            timer.Tick += (sender, e) =>
            {
                // 200 ticks at 100 ms each make the limit; forms close newest first, so nested
                // dialogs unwind before their owners.
                if (++ticks > 200)
                {
                    timer.Stop();
                    foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToList())
                        open.Close();
                    return;
                }
                // OpenForms lists forms in opening order, so the last visible one is the newest
                // dialog; a form whose DialogResult is already set is closing but still listed,
                // and without the check it would take the step meant for the dialog under it.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.DialogResult == DialogResult.None);
                if (top == null || top.GetType() != queue.Peek().Key)
                    return;
                Action<Form> step = queue.Dequeue().Value;
                // Stopping before the last post keeps the timer from ticking again with an empty
                // queue, where Peek would throw.
                if (queue.Count == 0)
                    timer.Stop();
                top.BeginInvoke(step, top);
            };
            timer.Start();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested child controls too; Single fails the test when the name is missing
            // or used twice, and the cast fails when the control has another type.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Set(Form form, string name, string text)
        {
            Find<TextBox>(form, name).Text = text;
        }

        private static void Click(Form form, string name)
        {
            // PerformClick raises the click as a user's click would, so a DialogResult set on the
            // button, if any, still reaches its form.
            Find<Button>(form, name).PerformClick();
        }

        /// <summary>
        /// Clicks an item of the option list's context menu, with the list's current selection.
        /// </summary>
        private static void Menu(Form form, string text)
        {
            // Uses the older ContextMenu and MenuItem API; the item is matched by its exact
            // caption, such as "Find and Replace".
            Find<ListView>(form, "listView1").ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text).PerformClick();
        }

        #endregion Dialog driving
    }
}
