using Telvonex.SagePastel.Bridge.Contracts.Models;

namespace Telvonex.SagePastel.Bridge.Adapters.V10_1.Mapping
{
    /// <summary>Maps SDK records onto the bridge's contracts.</summary>
    public static class SdkToContracts
    {
        /// <summary>
        /// A customer account as the contracts carry it: code and name, the physical address
        /// (lines 1-3, then line 4 as the city and line 5 as the province), telephone, cell phone
        /// and e-mail, and the tax and company registration numbers. Blank values stay null.
        /// </summary>
        public static CustomerInfo MapCustomer(SyreTra.Customer customer)
        {
            if (customer == null)
            {
                return new CustomerInfo();
            }

            SyreTra.Address address = customer.PhysicalAddress;
            return new CustomerInfo
            {
                AccountNumber = customer.Code ?? string.Empty,
                Name = customer.Description ?? string.Empty,
                Address = address == null
                    ? new AddressInfo()
                    : new AddressInfo
                    {
                        AddressLine1 = Blank(address.Line1),
                        AddressLine2 = Blank(address.Line2),
                        AddressLine3 = Blank(address.Line3),
                        City = Blank(address.Line4),
                        Province = Blank(address.Line5),
                        PostalCode = Blank(address.PostalCode),
                    },
                Contact = new ContactInfo
                {
                    Phone = Blank(customer.Telephone),
                    Mobile = Blank(customer.CellPhone),
                    Email = Blank(customer.EmailAddress),
                },
                TaxRegistration = new TaxRegistrationInfo
                {
                    VatRegistrationNumber = Blank(customer.TaxNumber),
                    CompanyRegistrationNumber = Blank(customer.Registration),
                },
            };
        }

        private static string? Blank(string? value) =>
            string.IsNullOrWhiteSpace(value) ? null : value!.Trim();
    }
}
