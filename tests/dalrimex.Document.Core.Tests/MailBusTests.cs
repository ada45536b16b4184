/*
 * Checks the mail bus messages: the defaults of the two send commands, and that both commands and
 * a Sent event survive a System.Text.Json round trip unchanged.
 */
using System.Text.Json;
using dalrimex.Document.Core.Bus.Commands.Mails;
using dalrimex.Document.Core.Bus.Replication.Mails;
using dalrimex.Document.Core.Domain.Documents;
using dalrimex.Document.Core.Domain.Mails.MailTemplates;

namespace dalrimex.Document.Core.Tests {

    public class MailBusTests {

        /// <summary>
        /// Uses default serializer options; the null-forgiving operator assumes the JSON never
        /// deserializes to null.
        /// </summary>
        private static T RoundTrip<T>(T message) => JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(message))!;

        [Fact]
        public void Mail_messages_default_unset_values_and_keep_every_value_through_json() {
            // An unset SendById targets Client and does not exclude already mailed recipients.
            Assert.Equal((Target.Client, false), (new MailCommand.SendById().Target, new MailCommand.SendById().ExcludeAlreadyMailed));
            Assert.Equal(MailTemplateType.Custom, new MailCommand.SendByType().MailTemplateType);

            var byId = new MailCommand.SendById {
                ClientId = Guid.NewGuid(), OperationId = Guid.NewGuid(), EntityId = Guid.NewGuid(),
                ExcludeAlreadyMailed = true, MailTemplateId = Guid.NewGuid(), Target = Target.Faculty
            };
            var byType = new MailCommand.SendByType {
                ClientId = Guid.NewGuid(), OperationId = Guid.NewGuid(), EntityId = Guid.NewGuid(),
                ExcludeAlreadyMailed = true, MailTemplateType = MailTemplateType.ParticipantDeclined
            };
            var sent = new MailEvent.Sent(MailTemplateType.FacultyInvitation, Guid.NewGuid(), Guid.NewGuid());

            // The round trip yields new instances, so these assertions pass only if the message
            // types compare by value.
            Assert.Equal(byId, RoundTrip(byId));
            Assert.Equal(byType, RoundTrip(byType));
            Assert.Equal(sent, RoundTrip(sent));
        }
    }
}
