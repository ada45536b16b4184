/*
 * Maps three enums to PostgreSQL enum types in one schema, both on the Npgsql data source and in
 * EF Core options, so ADO.NET commands and EF Core queries agree on the type names.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Document.Core.Domain.Documents;
using dalrimex.Document.Core.Domain.Mails.MailTemplates;
using Npgsql;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;

namespace dalrimex.Document.Core
{
    public static class Extensions
    {
        public static void RegisterDocumentEnums(this NpgsqlDataSourceBuilder builder, string schema = "document")
        {
            // Here the schema goes through ToSnakeCase together with the type name, while
            // MapDocumentEnums converts only the type name and passes the schema unchanged, so
            // callers should give both methods the same schema.
            builder.MapEnum<Format>((schema + ".Format").ToSnakeCase());
            builder.MapEnum<DocumentType>((schema + ".DocumentType").ToSnakeCase());
            builder.MapEnum<MailTemplateType>((schema + ".MailTemplateType").ToSnakeCase());
        }

        public static void MapDocumentEnums(this NpgsqlDbContextOptionsBuilder builder, string schema = "document")
        {
            builder.MapEnum<Format>("Format".ToSnakeCase(), schema);
            builder.MapEnum<DocumentType>("DocumentType".ToSnakeCase(), schema);
            builder.MapEnum<MailTemplateType>("MailTemplateType".ToSnakeCase(), schema);
        }
    }
}
