/*
 * Defines an auditable quarantine record that pairs a client identifier with an email address.
 */
using System;
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Document.Core.Domain.Mails.Quarantines
{
    public interface IQuarantine : IAuditable
    {
        Guid Id { get; set; }
        Guid ClientId { get; set; }
        string Email { get; set; }
    }
}
