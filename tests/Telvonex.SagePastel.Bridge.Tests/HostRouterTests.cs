using System;
using System.Net;
using System.Threading.Tasks;
using Telvonex.SagePastel.Bridge.Host.Http;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

public class HostRouterTests
{
    private static Task A(HttpListenerContext c, IServiceProvider s, RouteValues v) => Task.CompletedTask;
    private static Task B(HttpListenerContext c, IServiceProvider s, RouteValues v) => Task.CompletedTask;

    [Fact]
    public void Template_binds_its_param_segments_url_decoded()
    {
        var router = new Router().Map("GET", "/accounts/{accountNumber}/standing", A);

        var match = router.Match("GET", "/accounts/HSE%2F001/standing?currency=USD");

        Assert.Equal(RouteOutcome.Found, match.Outcome);
        Assert.Equal("HSE/001", match.Values.Get("accountNumber"));
    }

    [Fact]
    public void First_registered_route_wins_when_two_match()
    {
        var literalFirst = new Router()
            .Map("GET", "/transactions/by-unipay/{unipayPaymentId}", A)
            .Map("GET", "/transactions/{id}/{x}", B);
        var paramFirst = new Router()
            .Map("GET", "/transactions/{id}/{x}", B)
            .Map("GET", "/transactions/by-unipay/{unipayPaymentId}", A);

        Assert.Equal(A, literalFirst.Match("GET", "/transactions/by-unipay/P1").Handler);
        Assert.Equal(B, paramFirst.Match("GET", "/transactions/by-unipay/P1").Handler);
    }

    [Fact]
    public void Unknown_path_is_404_and_known_path_under_another_method_is_405()
    {
        var router = new Router()
            .Map("POST", "/transactions/{id}/post", A)
            .Map("GET", "/transactions/{id}", B);

        Assert.Equal(RouteOutcome.NotFound, router.Match("GET", "/nowhere").Outcome);
        Assert.Equal(RouteOutcome.NotFound, router.Match("GET", "/transactions/1/post/extra").Outcome);

        var wrongMethod = router.Match("DELETE", "/transactions/42");
        Assert.Equal(RouteOutcome.MethodNotAllowed, wrongMethod.Outcome);
        Assert.Equal(new[] { "GET" }, wrongMethod.AllowedMethods);
        // A path one template takes under another method is still served by a later route with the right method.
        Assert.Equal(B, new Router().Map("POST", "/x/{id}", A).Map("GET", "/x/{id}", B).Match("GET", "/x/1").Handler);
    }
}
