using System.Text.Json;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

public class ContractsTests
{
    [Fact]
    public void CustomerInfo_starts_with_empty_sections_and_round_trips()
    {
        var json = JsonSerializer.Serialize(new CustomerInfo { AccountNumber = "A1", Contact = new ContactInfo { Email = "a@b" } });
        var back = JsonSerializer.Deserialize<CustomerInfo>(json)!;
        Assert.Equal("a@b", back.Contact.Email);
        Assert.NotNull(new CustomerInfo().Address);
    }
}
