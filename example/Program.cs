/*
 * Runs an end-to-end example. It builds the data source and the options, recreates the database,
 * and inserts one row into five of the tables in reference order. It then reads each row back in a
 * fresh context and finally reads a document's format through a plain Npgsql command.
 */
using dalrimex.Document.Core.Domain.Documents;
using dalrimex.Document.Core.Example;

// DOCUMENT_DB overrides the local default connection string.
var connectionString = Environment.GetEnvironmentVariable("DOCUMENT_DB")
    ?? "Host=localhost;Username=postgres;Password=postgres;Database=document_example";
// Disposed at the end of the program, after both contexts that share it through options.
await using var dataSource = DocumentDbContext.CreateDataSource(connectionString);
var options = DocumentDbContext.CreateOptions(dataSource);

var operationId = Guid.NewGuid();
var clientId = Guid.NewGuid();
using (var context = new DocumentDbContext(options)) {
    // Dropping and recreating the database gives each run empty tables, so each Single below finds
    // exactly one row.
    context.Database.EnsureDeleted();
    context.Database.EnsureCreated();

    var content = new Content { Name = "mail.banner", Category = "mail", Body = "<img src=\"banner.png\"/>", Target = Target.Event };
    context.Add(content);
    // Each SaveChanges gives the entity its database Id before the next entity copies it into a
    // reference column.
    context.SaveChanges();

    var layout = new Layout { ClientId = clientId, OperationId = operationId, ContentId = content.Id, Name = "Mail layout" };
    context.Add(layout);
    context.SaveChanges();

    var document = new Document {
        OperationId = operationId, LayoutId = layout.Id, Name = "Invitation", Target = Target.Faculty,
        Format = Format.Html, Type = DocumentType.Custom, Configuration = "{\"language\": \"en\"}"
    };
    context.Add(document);
    context.SaveChanges();

    var template = new MailTemplate { OperationId = operationId, DocumentId = document.Id, Name = "Invitation", Description = "Faculty invitation", Subject = "You are invited" };
    context.Add(template);
    context.SaveChanges();

    // The message reuses the template's subject and takes its SendingDate in UTC.
    context.Add(new MailMessage {
        OperationId = operationId, MailTemplateId = template.Id, Status = "Sent", Target = Target.Faculty,
        From = "events@example.org", To = "faculty@example.org", Subject = template.Subject,
        Body = "<p>You are invited</p>", SendingDate = DateTime.UtcNow, ExternalReference = "provider-42"
    });
    context.SaveChanges();
}

// A new context starts with an empty change tracker, so these reads show what the database stored
// rather than the instances saved above.
using (var context = new DocumentDbContext(options)) {
    // Single throws if the table holds anything other than exactly one row.
    var content = context.Contents.Single();
    Console.WriteLine($"Content {content.Id} Target={content.Target}");
    var layout = context.Layouts.Single();
    Console.WriteLine($"Layout {layout.Id} ContentId={layout.ContentId}");
    var document = context.Documents.Single();
    Console.WriteLine($"Document {document.Id} Target={document.Target} Format={document.Format} Type={document.Type}");
    var template = context.MailTemplates.Single();
    Console.WriteLine($"MailTemplate {template.Id} Type={template.Type}");
    var message = context.MailMessages.Single();
    Console.WriteLine($"MailMessage {message.Id} Target={message.Target} ExternalReference={message.ExternalReference}");

    // The enum read on the data source alone, without EF: what RegisterDocumentEnums is for.
    using var command = dataSource.CreateCommand("SELECT \"Format\" FROM document.\"Document\" WHERE \"Id\" = $1");
    // The unnamed value binds to the positional $1.
    command.Parameters.AddWithValue(document.Id);
    using var reader = command.ExecuteReader();
    reader.Read();
    // The Format column is read straight into the CLR enum, with no EF mapping involved.
    Console.WriteLine($"Document {document.Id} Format={reader.GetFieldValue<Format>(0)} (plain Npgsql command)");
}
