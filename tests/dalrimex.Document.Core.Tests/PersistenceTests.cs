/*
 * Tests the persistence mapping against a real PostgreSQL database supplied by the Database class
 * fixture, which xUnit shares across all tests of this class. Each test saves entities with
 * db.Save and reads them back in a fresh context from db.NewContext. Otherwise it expects
 * db.Refused to fail an insert with a given SQLSTATE. Raw commands on db.DataSource check what EF
 * alone cannot show: column types, stored enum text and database defaults. Fresh Guids keep each
 * test's rows apart from those of the others in the shared database.
 */
namespace dalrimex.Document.Core.Tests {
    // Inside the namespace, so that Document names the example's entity, not the namespace dalrimex.Document.
    using dalrimex.Document.Core.Domain.Documents;
    using dalrimex.Document.Core.Domain.Mails.MailTemplates;
    using dalrimex.Document.Core.Example;

    public class PersistenceTests(Database db) : IClassFixture<Database> {

        /// <summary>
        /// PostgreSQL SQLSTATE codes: unique violation, not-null violation, string data right
        /// truncation and invalid text representation, which malformed JSON input raises.
        /// </summary>
        private const string Unique = "23505", NotNull = "23502", TooLong = "22001", NotJson = "22P02";

        /// <summary>
        /// The factories fill only the required values, so each test sets only what it checks.
        /// </summary>
        private static Content NewContent() => new() { Name = "mail.banner", Category = "mail", Body = "<img/>" };

        private static Document NewDocument() => new() { OperationId = Guid.NewGuid(), Name = "Invitation" };

        private static MailTemplate NewTemplate() =>
            new() { OperationId = Guid.NewGuid(), DocumentId = Guid.NewGuid(), Name = "Invitation", Subject = "Welcome" };

        private static MailMessage NewMessage() => new() {
            OperationId = Guid.NewGuid(), Status = "Sent", From = "a@example.org", To = "b@example.org",
            Subject = "Welcome", Body = "<p/>", SendingDate = DateTime.UtcNow
        };

        private static MailSender NewSender() =>
            new() { MailProviderId = Guid.NewGuid(), ClientId = Guid.NewGuid(), Email = "events@example.org" };

        private static MailTracking NewTracking() => new() { MailMessageId = Guid.NewGuid(), Status = "Delivered" };

        [Fact]
        public void Content_gets_its_Id_and_audit_columns_from_the_database_and_keeps_optional_values_null() {
            var content = NewContent();
            db.Save(content);

            using var context = db.NewContext();
            var read = context.Contents.Single(c => c.Id == content.Id);
            // Neither Id nor CreatedAt was set on the instance, so the values here come from
            // database defaults.
            Assert.NotEqual(Guid.Empty, read.Id);
            Assert.Null(read.Target);
            Assert.Null(read.OperationId);
            Assert.Null(read.DocumentId);
            Assert.Equal("<img/>", read.Body);
            // The window tolerates a difference between the host clock and the server's now().
            Assert.InRange(read.CreatedAt, DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddMinutes(5));
        }

        [Fact]
        public void Document_reads_back_its_enums_and_json_and_refuses_text_that_is_not_json() {
            var document = NewDocument();
            document.Target = Target.Speaker;
            document.Format = Format.Pdf;
            document.Type = DocumentType.ProgrammeExport;
            document.Configuration = "{\"columns\": [\"name\"]}";
            db.Save(document);

            using (var context = db.NewContext()) {
                var read = context.Documents.Single(d => d.Id == document.Id);
                Assert.Null(read.LayoutId);
                Assert.Equal((Target.Speaker, Format.Pdf, DocumentType.ProgrammeExport), (read.Target, read.Format, read.Type));
                // Compared as exact text, spacing included.
                Assert.Equal("{\"columns\": [\"name\"]}", read.Configuration);
            }

            var notJson = NewDocument();
            notJson.Configuration = "columns: name";
            // Malformed JSON fails the insert with invalid text representation.
            db.Refused(NotJson, notJson);
        }

        [Fact]
        public void Layout_reads_back_without_an_operation() {
            var layout = new Layout { ClientId = Guid.NewGuid(), ContentId = Guid.NewGuid(), Name = "Mail layout" };
            db.Save(layout);

            using var context = db.NewContext();
            var read = context.Layouts.Single(l => l.Id == layout.Id);
            // The Guid? cast makes the expected tuple match the nullable OperationId.
            Assert.Equal((layout.ClientId, layout.ContentId, (Guid?)null), (read.ClientId, read.ContentId, read.OperationId));
        }

        [Fact]
        public void MailMessage_reads_back_its_external_reference_and_target() {
            var message = NewMessage();
            message.Target = Target.Participant;
            message.ExternalReference = "provider-42";
            db.Save(message);

            using var context = db.NewContext();
            var read = context.MailMessages.Single(m => m.Id == message.Id);
            Assert.Equal(("provider-42", Target.Participant), (read.ExternalReference, read.Target));
            // The chain is null only if all four optional columns are null; the object? cast lets
            // the Guid? values join the string chain.
            Assert.Null(read.Cc ?? read.Bcc ?? (object?)read.ContactId ?? read.ParticipantId);
        }

        [Fact]
        public void MailProvider_reads_back_its_keys() {
            var provider = new MailProvider { Name = "Provider", PublicKey = "public", PrivateKey = "private" };
            db.Save(provider);

            using var context = db.NewContext();
            var read = context.MailProviders.Single(p => p.Id == provider.Id);
            Assert.Equal(("public", "private"), (read.PublicKey, read.PrivateKey));
        }

        [Fact]
        public void MailSender_is_unique_per_client_operation_module_version_and_template() {
            var sender = NewSender();
            sender.OperationId = Guid.NewGuid();
            sender.PlatformModuleVersionId = Guid.NewGuid();
            sender.MailTemplateId = Guid.NewGuid();
            db.Save(sender);
            using (var context = db.NewContext()) {
                Assert.Equal("events@example.org", context.MailSenders.Single(s => s.Id == sender.Id).Email);
            }

            // Copy keeps the first sender's four key columns and changes only MailProviderId and
            // Email, so a refusal points to the key on ClientId, OperationId,
            // PlatformModuleVersionId and MailTemplateId.
            MailSender Copy(Guid? mailTemplateId) => new() {
                MailProviderId = Guid.NewGuid(), ClientId = sender.ClientId, OperationId = sender.OperationId,
                PlatformModuleVersionId = sender.PlatformModuleVersionId, MailTemplateId = mailTemplateId, Email = "other@example.org"
            };
            db.Refused(Unique, Copy(sender.MailTemplateId));
            // With another template the key differs, and the insert succeeds.
            db.Save(Copy(Guid.NewGuid()));

            // A second client-wide sender, with the event, module version and template left null, is refused too.
            var clientWide = NewSender();
            db.Save(clientWide);
            var second = NewSender();
            second.ClientId = clientWide.ClientId;
            db.Refused(Unique, second);
        }

        [Fact]
        public void MailTemplate_saved_without_a_type_reads_back_as_Custom() {
            var documentId = Guid.NewGuid();
            // The raw insert names only five columns, so Type is left out and takes its column
            // default.
            using (var insert = db.DataSource.CreateCommand(
                "INSERT INTO document.\"MailTemplate\" (\"OperationId\", \"DocumentId\", \"Name\", \"Description\", \"Subject\") VALUES ($1, $2, $3, $4, $5)")) {
                // Added in order to bind to $1 through $5; Description is given as empty text
                // because it is required.
                foreach (var value in new object[] { Guid.NewGuid(), documentId, "Template", "", "Welcome" }) {
                    insert.Parameters.AddWithValue(value);
                }
                insert.ExecuteNonQuery();
            }

            using var context = db.NewContext();
            Assert.Equal(MailTemplateType.Custom, context.MailTemplates.Single(t => t.DocumentId == documentId).Type);
        }

        [Fact]
        public void MailTracking_holds_several_rows_for_one_message() {
            var first = NewTracking();
            var second = NewTracking();
            second.MailMessageId = first.MailMessageId;
            second.Status = "Opened";
            db.Save(first, second);

            using var context = db.NewContext();
            var statuses = context.MailTrackings.Where(t => t.MailMessageId == first.MailMessageId).Select(t => t.Status).ToList();
            // Order sorts the statuses, since the query gives no ordering.
            Assert.Equal(["Delivered", "Opened"], statuses.Order());
        }

        [Fact]
        public void MailWhitelist_pattern_is_unique_per_provider_only() {
            MailWhitelist Entry(Guid providerId) => new() { MailProviderId = providerId, Label = "Staff", EmailPattern = "@example.org" };
            var provider = Guid.NewGuid();
            // The same pattern under two providers is saved in one call, which shows that the key
            // includes MailProviderId.
            db.Save(Entry(provider), Entry(Guid.NewGuid()));
            db.Refused(Unique, Entry(provider));

            using var context = db.NewContext();
            // A count of 1 shows the refused duplicate left no row behind.
            Assert.Equal(1, context.MailWhitelists.Count(w => w.MailProviderId == provider));
        }

        [Fact]
        public void Quarantine_takes_the_same_email_twice_for_one_client() {
            var clientId = Guid.NewGuid();
            db.Save(new Quarantine { ClientId = clientId, Email = "x@example.org" }, new Quarantine { ClientId = clientId, Email = "x@example.org" });

            using var context = db.NewContext();
            Assert.Equal(2, context.Quarantines.Count(q => q.ClientId == clientId));
        }

        [Fact]
        public void Enums_written_through_EF_read_back_through_a_plain_command_as_the_document_types() {
            var document = NewDocument();
            document.Format = Format.Word;
            document.Type = DocumentType.ProgrammeExport;
            var template = NewTemplate();
            // The chained assignment gives the document a known Id before saving, so the template
            // can reference it in the same Save call and the join can find both.
            template.DocumentId = document.Id = Guid.NewGuid();
            template.Type = MailTemplateType.FacultyAllAnswered;
            db.Save(document, template);

            // pg_typeof names each column's type with its schema, showing that the enums are
            // native types in the document schema with snake-case names.
            using var command = db.DataSource.CreateCommand(
                "SELECT d.\"Format\", d.\"Type\", t.\"Type\", pg_typeof(d.\"Format\")::text, pg_typeof(d.\"Type\")::text, pg_typeof(t.\"Type\")::text " +
                "FROM document.\"Document\" d JOIN document.\"MailTemplate\" t ON t.\"DocumentId\" = d.\"Id\" WHERE d.\"Id\" = $1");
            command.Parameters.AddWithValue(document.Id);
            using var reader = command.ExecuteReader();
            Assert.True(reader.Read());
            // Each native enum is read straight back as its CLR type through the data source's
            // registration.
            Assert.Equal(Format.Word, reader.GetFieldValue<Format>(0));
            Assert.Equal(DocumentType.ProgrammeExport, reader.GetFieldValue<DocumentType>(1));
            Assert.Equal(MailTemplateType.FacultyAllAnswered, reader.GetFieldValue<MailTemplateType>(2));
            Assert.Equal(["document.format", "document.document_type", "document.mail_template_type"],
                [reader.GetString(3), reader.GetString(4), reader.GetString(5)]);
        }

        [Fact]
        public void Target_is_stored_as_its_name() {
            var content = NewContent();
            content.Target = Target.Tag;
            var document = NewDocument();
            document.Target = Target.ProgrammeExportFooter;
            var message = NewMessage();
            message.Target = Target.Session;
            db.Save(content, document, message);

            string StoredTarget(string table, Guid id) {
                // Target::text returns the stored label; the test expects the C# member name, with
                // no snake-case conversion.
                using var command = db.DataSource.CreateCommand($"SELECT \"Target\"::text FROM document.\"{table}\" WHERE \"Id\" = $1");
                command.Parameters.AddWithValue(id);
                return (string)command.ExecuteScalar()!;
            }
            Assert.Equal("Tag", StoredTarget("Content", content.Id));
            Assert.Equal("ProgrammeExportFooter", StoredTarget("Document", document.Id));
            Assert.Equal("Session", StoredTarget("MailMessage", message.Id));
        }

        [Fact]
        public void Required_columns_refuse_null() {
            var noName = NewContent();
            // null! lets a null reach the required column; noEmail needs no ! because Email is
            // declared nullable.
            noName.Name = null!;
            var noBody = NewContent();
            noBody.Body = null!;
            var noPublicKey = new MailProvider { Name = "Provider", PublicKey = null!, PrivateKey = "private" };
            var noPrivateKey = new MailProvider { Name = "Provider", PublicKey = "public", PrivateKey = null! };
            var noEmail = NewSender();
            noEmail.Email = null;
            var noSubject = NewTemplate();
            noSubject.Subject = null!;

            // Each entity is tried on its own, so every one of the six must fail with not-null.
            foreach (var entity in new object[] { noName, noBody, noPublicKey, noPrivateKey, noEmail, noSubject }) {
                db.Refused(NotNull, entity);
            }
        }

        [Fact]
        public void Mail_columns_take_their_length_limit_and_refuse_one_more() {
            // Saves a value of exactly max characters, then expects one more to fail; for Email,
            // 256 x's are saved and 257 are refused.
            void Limit(int max, Func<string, object> entity) {
                db.Save(entity(new string('x', max)));
                db.Refused(TooLong, entity(new string('x', max + 1)));
            }
            Limit(256, email => { var s = NewSender(); s.Email = email; return s; });
            Limit(30, name => { var s = NewSender(); s.Name = name; return s; });
            Limit(50, name => { var t = NewTemplate(); t.Name = name; return t; });
            Limit(250, description => { var t = NewTemplate(); t.Description = description; return t; });
            Limit(512, cc => { var t = NewTemplate(); t.Cc = cc; return t; });
            Limit(512, bcc => { var t = NewTemplate(); t.Bcc = bcc; return t; });
            Limit(100, subject => { var t = NewTemplate(); t.Subject = subject; return t; });
            // These two limits are for MailTracking; the tests check no such limit for
            // MailMessage.Status.
            Limit(30, status => { var t = NewTracking(); t.Status = status; return t; });
            Limit(250, details => { var t = NewTracking(); t.Details = details; return t; });
        }
    }
}
