/*
 * xUnit tests for the Codebank helper classes: combo box stepping, text files, layout spacing and
 * measuring, list view helpers, memory stream saving, message boxes and XML serialization. Each
 * test gets its own folder from TempFolder through PathOf. PanelWithChildren builds a panel of
 * fixed-size children for the layout tests. AnswerBox closes a modal box from a timer so the
 * message calls can return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Qualenor.Win.Codebank;
using Xunit;

namespace Tests
{
    public class CodebankTests : TempFolder
    {
        /// <summary>
        /// A panel with one child per width, all 40 high but the last, added in Controls order
        /// with the TabIndex given.
        /// </summary>
        private static Panel PanelWithChildren(int width, int[] childWidths, int[] tabIndexes)
        {
            Panel parent = new Panel();
            parent.Size = new Size(width, 100);
            for (int i = 0; i < childWidths.Length; i++)
            {
                Control child = new Control();
                // The last child is 20 high and the rest 40, so centring in the 100-high parent
                // gives different tops: (100 - 40) / 2 = 30 and (100 - 20) / 2 = 40. Left starts
                // at 5 so a test can see whether a child was moved.
                child.Size = new Size(childWidths[i], i == childWidths.Length - 1 ? 20 : 40);
                child.Left = 5;
                child.TabIndex = tabIndexes[i];
                parent.Controls.Add(child);
            }
            return parent;
        }

        /// <summary>
        /// Shows a box through the call, answers it from a timer and returns the box's title.
        /// </summary>
        private static string AnswerBox(Action show, DialogResult answer)
        {
            string title = null;
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                // A WinForms timer ticks on the UI thread, so it fires inside the modal loop that
                // show() blocks in. It stops first so it answers only once, takes the last opened
                // form as the box, records its title and sets DialogResult, which closes the box
                // and lets show() return.
                timer.Tick += delegate
                {
                    timer.Stop();
                    Form box = Application.OpenForms[Application.OpenForms.Count - 1];
                    title = box.Text;
                    box.DialogResult = answer;
                };
                timer.Start();
                show();
            }
            return title;
        }

        [Fact]
        public void ChangeComboBoxIndexStepsWithinTheItems()
        {
            ComboBox comboBox = new ComboBox();
            comboBox.Items.AddRange(new object[] { "a", "b", "c" });

            // The list starts with no selection (-1). The steps go -1+1 = 0, 0+2 = 2, then 2+1 = 3
            // is past the last item so the index stays 2, 2-1 = 1, and 1-2 = -1 is before the
            // first so it stays 1. A step that would leave the range is ignored, not clamped.
            tmsComboBox.ChangeComboBoxIndex(comboBox, 1);
            Assert.Equal(0, comboBox.SelectedIndex);
            tmsComboBox.ChangeComboBoxIndex(comboBox, 2);
            Assert.Equal(2, comboBox.SelectedIndex);
            tmsComboBox.ChangeComboBoxIndex(comboBox, 1);
            Assert.Equal(2, comboBox.SelectedIndex);
            tmsComboBox.ChangeComboBoxIndex(comboBox, -1);
            Assert.Equal(1, comboBox.SelectedIndex);
            tmsComboBox.ChangeComboBoxIndex(comboBox, -2);
            Assert.Equal(1, comboBox.SelectedIndex);
        }

        [Fact]
        public void TextFilesRoundTripOverwriteAndReadMissingAsEmpty()
        {
            string path = PathOf("notes.txt");
            // The longer text followed by a shorter one shows that a write replaces the file
            // rather than writing over its start. The non-ASCII text checks that the encoding
            // survives the round trip.
            tmsIO.WriteTextFile(path, "a longer first text");
            tmsIO.WriteTextFile(path, "Grüße");
            Assert.Equal("Grüße", tmsIO.GetTextFileContents(path));
            Assert.Equal(string.Empty, tmsIO.GetTextFileContents(PathOf("missing.txt")));
        }

        [Fact]
        public void SpaceItemsUniformlyPlacesChildrenInTabIndexOrder()
        {
            // Controls order is not tab order: tab indexes 2, 0, 1 place Controls[1] first,
            // Controls[2] second and Controls[0] last.
            Panel parent = PanelWithChildren(300, new int[] { 60, 60, 60 }, new int[] { 2, 0, 1 });

            tmsLayouts.SpaceItemsUniformly(parent, true, false);
            // Three 60-wide children in 300 are spread edge to edge, with the first at 0, the last
            // at 300 - 60 = 240 and the middle at 120, leaving 60 between each. The expected tops
            // are the vertical centres worked out in PanelWithChildren.
            Assert.Equal(240, parent.Controls[0].Left);
            Assert.Equal(0, parent.Controls[1].Left);
            Assert.Equal(120, parent.Controls[2].Left);
            Assert.Equal(30, parent.Controls[0].Top);
            Assert.Equal(40, parent.Controls[2].Top);
        }

        [Fact]
        public void SpaceItemsUniformlyFitsTheParentBeforeSpacing()
        {
            Panel parent = PanelWithChildren(300, new int[] { 60, 60, 60 }, new int[] { 0, 1, 2 });
            // With the last argument true, the first call only fits the parent to its tallest
            // child, 40 high, keeping the width and leaving the children at Left 5. A second call
            // spreads them.
            tmsLayouts.SpaceItemsUniformly(parent, false, true);
            Assert.Equal(new Size(300, 40), parent.Size);
            Assert.Equal(5, parent.Controls[2].Left);
            tmsLayouts.SpaceItemsUniformly(parent, false, true);
            Assert.Equal(240, parent.Controls[2].Left);

            Panel narrow = PanelWithChildren(100, new int[] { 60, 60, 60 }, new int[] { 0, 1, 2 });
            // The 180 of children overflow a 100-wide parent, so the parent grows to 180 and the
            // children stay where they are.
            tmsLayouts.SpaceItemsUniformly(narrow, false, false);
            Assert.Equal(new Size(180, 100), narrow.Size);
            Assert.Equal(5, narrow.Controls[2].Left);
        }

        [Fact]
        public void ChildListsCountVisibleChildrenOrAddToTheFiguresGiven()
        {
            Panel parent = PanelWithChildren(300, new int[] { 50, 70, 90 }, new int[] { 0, 1, 2 });
            parent.Controls[1].Visible = false;

            // Only visible children count: the hidden 70-wide one is skipped, giving 50 + 90 =
            // 140.
            tmsLayouts.SetParentToChildrenWidth(parent);
            Assert.Equal(140, parent.Width);

            int totalWidth = 10;
            int maxHeight = 30;
            // With false the hidden child is still listed, and the figures add to the values
            // passed in: width 10 + 50 + 70 + 90 = 220, height the largest of 30 and the children,
            // 40.
            List<Control> all = tmsLayouts.GetChildList(parent, false, ref totalWidth, ref maxHeight);
            Assert.Equal(3, all.Count);
            Assert.Equal(220, totalWidth);
            Assert.Equal(40, maxHeight);
        }

        [Fact]
        public void GetCenterPointInParentGivesTheOffsetForEachAlignment()
        {
            SizeF child = new SizeF(20, 10);
            SizeF parent = new SizeF(100, 50);
            // The result is the child's top-left offset: centred gives ((100 - 20) / 2, (50 - 10)
            // / 2) = (40, 20), and bottom right gives (100 - 20, 50 - 10).
            Assert.Equal(new PointF(40, 20), tmsLayouts.GetCenterPointInParent(child, parent, ContentAlignment.MiddleCenter));
            Assert.Equal(new PointF(80, 40), tmsLayouts.GetCenterPointInParent(child, parent, ContentAlignment.BottomRight));
            Assert.Equal(new PointF(0, 0), tmsLayouts.GetCenterPointInParent(child, parent, ContentAlignment.TopLeft));
        }

        [Fact]
        public void ListViewHelpersReadSelectionCheckRowsAndSizeColumns()
        {
            using (Form form = new Form())
            {
                ListView listView = new ListView();
                listView.View = View.Details;
                listView.CheckBoxes = true;
                listView.Columns.Add("Name", 5);
                listView.Items.Add("a first row with a long text").Tag = "first";
                listView.Items.Add("second").Tag = "second";
                form.Controls.Add(listView);
                form.Show();

                // GetSelected yields the selected item's Tag, and null while nothing is selected.
                Assert.Null(tmsListView.GetSelected(listView));
                listView.Items[1].Selected = true;
                Assert.Equal("second", tmsListView.GetSelected(listView));

                tmsListView.SetAllCheckboxes(listView, true);
                Assert.True(listView.Items[0].Checked && listView.Items[1].Checked);
                tmsListView.SetAllCheckboxes(listView, false);
                Assert.False(listView.Items[0].Checked || listView.Items[1].Checked);

                tmsListView.Autosize(listView);
                Assert.True(listView.Columns[0].Width > 5);
            }
        }

        [Fact]
        public void MemoryStreamSaveToFileWritesTheWholeBuffer()
        {
            string path = PathOf("buffer.bin");
            // The file starts at 100 bytes, so an exact 5-byte result shows that SaveToFile
            // truncates it. Position is at the end after Write, yet all 5 bytes must be saved.
            File.WriteAllBytes(path, new byte[100]);
            using (MemoryStream stream = new MemoryStream())
            {
                stream.Write(new byte[] { 1, 2, 3, 4, 5 }, 0, 5);
                tmsMemoryStream.SaveToFile(stream, path);
            }
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, File.ReadAllBytes(path));
        }

        [Fact]
        public void MessagesShowTheCaptionAndReturnTheAnswer()
        {
            // Caption is static and shared by every message kind. Each box's title must equal it,
            // and Question returns the button the timer pressed.
            tmsMessages.Caption = "Codebank";
            DialogResult result = DialogResult.None;
            Assert.Equal("Codebank", AnswerBox(delegate { result = tmsMessages.Question("Go on?"); }, DialogResult.No));
            Assert.Equal(DialogResult.No, result);
            Assert.Equal("Codebank", AnswerBox(delegate { tmsMessages.Info("Done"); }, DialogResult.OK));
            Assert.Equal("Codebank", AnswerBox(delegate { tmsMessages.Warning("Careful"); }, DialogResult.OK));
            Assert.Equal("Codebank", AnswerBox(delegate { tmsMessages.Error("Failed"); }, DialogResult.OK));
        }

        [Fact]
        public void SerializationRoundTripsReplacesAndRefusesDtds()
        {
            string path = PathOf("data.xml");
            tmsSerialization.SerializeToFile(new List<string> { "one", "two", "three" }, path);
            tmsSerialization.SerializeToFile(new List<string> { "four" }, path);
            Assert.Equal(new List<string> { "four" }, tmsSerialization.DeserializeFromFile(typeof(List<string>), path));

            // A list holding a type the serializer does not expect fails partway: the old file stays.
            Assert.NotNull(Record.Exception(() => tmsSerialization.SerializeToFile(new List<object> { "five", new Version(1, 0) }, path)));
            Assert.Equal(new List<string> { "four" }, tmsSerialization.DeserializeFromFile(typeof(List<string>), path));

            File.WriteAllText(path, "<!DOCTYPE ArrayOfString [<!ENTITY e \"x\">]><ArrayOfString><string>&e;</string></ArrayOfString>");
            Exception refused = Record.Exception(() => tmsSerialization.DeserializeFromFile(typeof(List<string>), path));
            // XmlSerializer wraps reader errors in an InvalidOperationException, so the refused
            // DOCTYPE is checked as an XmlException, inner or bare.
            Assert.IsType<XmlException>(refused.InnerException ?? refused);
        }
    }
}
