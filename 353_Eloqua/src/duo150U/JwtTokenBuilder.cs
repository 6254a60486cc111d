/*
 * Builds a signed JWT from the settings in an IUA object. The JSON header and claim set are each
 * encoded with tM.Ue and joined with ".". That text is signed with a certificate described by the
 * settings, and the encoded signature is appended as the third part. CreateToken is the only entry
 * point and makes a fresh builder per token. Checks run in a fixed order: certificate settings,
 * then issuer, scope and audience, then the algorithm, so with several problems the first in that
 * order is reported.
 */
using System;

namespace duo150U { 
    internal class JwtTokenBuilder	{
        private IUA settings;

        private JwtTokenBuilder(IUA tokenSettings) : base() {
            settings = tokenSettings;
        }
        public static    string CreateToken(IUA tokenSettings) { 
            JwtTokenBuilder builder = new JwtTokenBuilder(tokenSettings);
            string token = builder.Build();
            return token;
        }
        /// <summary>
        /// Signs the given "header.claims" text with the certificate located by store type, store,
        /// password and subject, and returns the raw signature bytes from signer.i().
        /// </summary>
        private byte[] Sign(string data, int certStoreType, string certStore, string certPassword, string certSubject) { 
            byte[] signature = null;
            IXv signer = new IXv(null, new object());
            signer.O(2);
            signer.L(new IJz(certStoreType, certStore, certPassword, certSubject));
            signer.y(tM.Ux(data));
            signer.R();
            signature = signer.i();
            return signature;
        }
        private string BuildHeader() { 
            Fe json = new Fe();
            OpenObject(json);
            this.AppendProperty(json, "typ", "JWT");
            this.AppendProperty(json, "alg", settings.kT());
            CloseObject(json);
            string header = json.ToString();
            return header;
        }
        private string BuildClaims() { 
            Fe json = new Fe();
            OpenObject(json);
            // iat is fractional seconds since 1970-01-01 UTC as a double, and exp adds the
            // configured lifetime, so a lifetime of 3600 and an iat of 1000.5 give an exp of
            // 4600.5.
            int lifetime = settings.kA();
            System.DateTime epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            System.DateTime now = System.DateTime.Now.ToUniversalTime();
            double issuedAt = now.Subtract(epoch).TotalSeconds;
            if (tM.eV(settings.ky()) || tM.eV(settings.kL()) || tM.eV(settings.kU())) { 
                throw JapaneseMessages.CreateException("OAuthException", "The OAuth JWT Issuer, OAuth JWT Scope, OAuth JWT Audience properties must be specified.", new object[]{})
                ;
            }
            this.AppendProperty(json, "iss", settings.ky());
            this.AppendProperty(json, "scope", settings.kL());
            this.AppendProperty(json, "aud", settings.kU());
            this.AppendProperty(json, "iat", issuedAt);
            this.AppendProperty(json, "exp", issuedAt + lifetime);
            this.AppendProperty(json, "sub", settings.kH());
            CloseObject(json);
            string claims = json.ToString();
            return claims;
        }
        private void OpenObject(Fe json) { 
            json.oY("{");
        }
        /// <summary>
        /// Null values, and strings for which tM.eV returns true, are left out entirely, so an
        /// unset subject produces no "sub" claim. Strings are quoted and other values go in bare
        /// via ToString. Each property ends with "," for CloseObject to deal with.
        /// </summary>
        private void AppendProperty(Fe json, string name, object value) { 
            if (value == null || (value is string && tM.eV(value.ToString()))) { 
                return ;
            }
            json.oY("\"" + name + "\":");
            if (value is string) { 
                json.oY("\"");
            }
            json.oY(tM.XX(value.ToString(), false));
            if (value is string) { 
                json.oY("\"");
            }
            json.oY(",");
        }
        /// <summary>
        /// When the last character is a comma, J is called over that last position. A "}" is added
        /// unless one is already last, so {"typ":"JWT", ends as {"typ":"JWT"}.
        /// </summary>
        private string CloseObject(Fe json) { 
            if (Fg.D(json, json.ot() - 1).Equals(",")) { 
                json.J(json.ot() - 1, json.ot());
            }
            if (!Fg.D(json, json.ot() - 1).Equals("}")) { 
                json.oY("}");
            }
            string text = json.ToString();
            return text;
        }
        private string Build() { 
            int certStoreType = settings.kS();
            string certStore = settings.kd();
            string certPassword = settings.kv();
            string certSubject = settings.kM();
            string algorithm = settings.kT();
            if (tM.eV(certStore) || (tM.eV(certPassword) || (tM.eV(certSubject) || certStoreType <= 0))) { 
                throw JapaneseMessages.CreateException("OAuthException", "The OAuth JWT Store Path, OAuth JWT Store Password, OAuth JWT Scope properties must be specified.", new object[]{})
                ;
            }
            string header = tM.Ue(BuildHeader());
            string claims = tM.Ue(BuildClaims());
            // Only RS256 is accepted; this check comes after the header and claims are built, so
            // claim errors are reported first.
            if (tM.eV(algorithm) || !algorithm.Equals("RS256")) { 
                throw JapaneseMessages.CreateException("OAuthException", "Unknown JWT signature algorithm.", new object[]{})
                ;
            }
            string signature = tM.UU(Sign(header + "." + claims, certStoreType, certStore, certPassword, certSubject));
            string token = header + "." + claims + "." + signature;
            return token;
        }
    }
}
