/*
 * Drives login and the users dialog through AppFixture, answering prompts from a queue and
 * collecting the text of any message boxes shown. Each test first empties Users, so Login starts
 * with no users and creates the admin.
 */
extern alias app;
using System.Collections.Generic;
using System.Windows.Forms;
using app::BottleLog;
using Xunit;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class UserTests
    {
        public UserTests(AppFixture app) { }

        private static string Login(List<string> messages, params string[] answers)
        {
            var queue = new Queue<string>(answers);
            string user = null;
            // Answers come out in order, then null once the queue is empty, which Login takes as
            // giving up.
            messages.AddRange(AppFixture.AnswerMessages(() => user = Prerequisites.Login(prompt => queue.Count > 0 ? queue.Dequeue() : null)));
            return user;
        }

        private static List<string> AddInDialog(string username, string password)
        {
            using (var dialog = new UsersDialog())
            {
                // Shown so the controls exist and PerformClick, which does nothing on a hidden
                // button, actually fires.
                dialog.Show();
                AppFixture.Find<TextBox>(dialog, "txtUsername").Text = username;
                AppFixture.Find<TextBox>(dialog, "txtPassword").Text = password;
                return AppFixture.AnswerMessages(() => AppFixture.Find<Button>(dialog, "btnAdd").PerformClick());
            }
        }

        [Fact]
        public void FirstStartCreatesTheAdminThenLoginFindsEachUserByPasswordAndRefusesAWrongOne()
        {
            AppFixture.Exec("delete from Users");
            var messages = new List<string>();
            // The empty first answer is refused with one message, and the second answer becomes
            // the admin password.
            Assert.Equal("admin", Login(messages, "", "secret-admin"));
            Assert.Equal(new[] { "Please enter a password." }, messages);
            Assert.Equal(true, AppFixture.Scalar("select SettingsScreen from Users where Username='admin'"));

            AddInDialog("ravi", "ravi-pw");
            AddInDialog("meena", "meena-pw");
            messages.Clear();
            Assert.Equal("meena", Login(messages, "nobody", "meena-pw"));
            Assert.Equal(new[] { "Wrong password." }, messages);
            // With no answers the prompt yields null at once and no user is returned.
            Assert.Null(Login(messages));

            Assert.True(UserAuth.VerifyAdmin("secret-admin"));
            Assert.False(UserAuth.VerifyAdmin("ravi-pw"));
        }

        [Fact]
        public void APasswordAnotherUserHasIsRefused()
        {
            AppFixture.Exec("delete from Users");
            AddInDialog("admin", "same-pw");
            // Refused because the password matches the first user's, so the row count stays at 1.
            Assert.Equal(new[] { "This password is already in use. Choose another one." }, AddInDialog("ravi", "same-pw"));
            Assert.Equal(1, AppFixture.Scalar("select count(*) from Users"));
        }
    }
}
