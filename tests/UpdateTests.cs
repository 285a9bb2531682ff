using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ConnectionTool.Tests
{
    [Collection("App")]
    public class UpdateTests
    {
        private readonly AppFixture app;

        public UpdateTests(AppFixture app)
        {
            this.app = app;
        }

        private string Status(Form form)
        {
            // Each window reports its outcome in a private status label.
            return app.OnUi(() => AppFixture.Field<Label>(form, "label_Status").Text);
        }

        /// <summary>Sets Updating up as button_update_Click does, with extra parameters from an open UpdateExtraParameter window.</summary>
        private Updating StartUpdate(string host, string filename, string extraParameters)
        {
            return app.OnUi(() =>
            {
                // Opened over the main form like a user's window, so the extra parameters are read
                // from a real UpdateExtraParameter.
                var extra = new UpdateExtraParameter();
                extra.Show(app.Form);
                AppFixture.Field<TextBox>(extra, "textBox_ExtraParameter").Text = extraParameters;
                var updating = new Updating() { Host = host, Filename = filename, Icon = app.Form.Icon };
                updating.UpdateExtraParameter = extra.ExtraParameterText;
                // Closed before the update window opens, so only the copied text carries over.
                extra.Close();
                updating.Show(app.Form);
                return updating;
            });
        }

        [Fact]
        public void Update_UploadsThePackageAndStartsItWithTheExtraParameters_OrShowsTheError()
        {
            string file = Path.Combine(Path.GetTempPath(), "package-" + Guid.NewGuid().ToString("N") + ".rfwps");
            // Ten thousand bytes of varying values, so a dropped or reordered chunk changes the
            // result.
            byte[] data = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(file, data);

            Updating updating = StartUpdate("127.0.0.2", file, "--keep-settings");
            AppFixture.WaitFor(() => Status(updating) == "Update started successfully.");
            Assert.Equal(data, app.Heater.Files[Path.GetFileName(file)]);
            // The start command quotes the file name and appends the extra parameters.
            Assert.Contains("request: RTP DORBETEC.Update \"" + Path.GetFileName(file) + "\" --keep-settings", AppFixture.Requests(app.Heater));

            updating = StartUpdate("127.0.0.30", file, "");
            AppFixture.WaitFor(() => Status(updating).StartsWith("ERROR: "));
        }

        [Fact]
        public void Remove888_SendsTheRemovalOnClick_OrShowsTheError()
        {
            Func<string, Remove888> click = host =>
            {
                Remove888 form = app.OnUi(() =>
                {
                    var f = new Remove888() { Host = host };
                    f.Show(app.Form);
                    return f;
                });
                // Each window is created and shown on the UI thread; only then is its button
                // clicked.
                AppFixture.Click(AppFixture.Field<Button>(form, "button_Remove"));
                return form;
            };
            Remove888 removing = click("127.0.0.2");
            AppFixture.WaitFor(() => Status(removing) == "Permanent error 888 removed.");
            Assert.Contains("request: RTP DORBETEC.RemoveError 888", AppFixture.Requests(app.Heater));

            removing = click("127.0.0.30");
            // Removal on an address with no device ends in an error status too.
            AppFixture.WaitFor(() => Status(removing).StartsWith("ERROR: "));
        }
    }
}
