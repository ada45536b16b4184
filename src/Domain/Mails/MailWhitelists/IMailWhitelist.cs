/*
 * Defines an auditable whitelist entry linked to a mail provider by identifier, carrying a label,
 * an email pattern and a complete-email flag.
 */
using System;
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Document.Core.Domain.Mails.MailWhitelists
{
    public interface IMailWhitelist : IAuditable
    {
        Guid Id { get; set; }
        Guid MailProviderId { get; set; }
        string Label { get; set; }
        string EmailPattern { get; set; }
        bool IsCompleteEmail { get; set; }
    }
}
