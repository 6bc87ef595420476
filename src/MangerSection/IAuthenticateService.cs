/*
 * Contract for authenticating either from a token request or from a Manger record already at hand.
 * Both calls yield an IsAuthenticatedModel.
 */
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Microsoft.EntityFrameworkCore;
using Model;
using Model.MangerSection;
using MangerModel.MangerSection;

namespace MangerService.MangerSection
{
    public interface IAuthenticateService
    {
        Task<IsAuthenticatedModel> IsAuthenticated(TokenRequest request);
        Task<IsAuthenticatedModel> IsAuthenticated(Manger user);
    }
}
