/*
 * Website kinds: six shared instances with lower-case names, plus custom kinds that Parse creates
 * for other text. No schema prefix is involved. GetValue returns the stored name, and IsCustom is
 * true only for instances Parse creates.
 */
using System;

namespace App.Pairs
{
	internal sealed class WebsiteType
    {
        public static readonly WebsiteType HomePage = new WebsiteType("home-page");
        public static readonly WebsiteType Blog = new WebsiteType("blog");
        public static readonly WebsiteType Profile = new WebsiteType("profile");
        public static readonly WebsiteType Home = new WebsiteType("home");
        public static readonly WebsiteType Work = new WebsiteType("work");
        public static readonly WebsiteType Ftp = new WebsiteType("ftp");

        private String name = "";
        private bool isCustom = false;

        private WebsiteType(String name)
        {
            this.name = name;
        }

        private WebsiteType(String name, bool isCustom)
        {
            this.name = name;
            this.isCustom = isCustom;
        }

        public String GetValue()
        {
            return name;
        }

        public bool IsCustom()
        {
            return isCustom;
        }

        /// <summary>
        /// Each known type is tested in turn against the lowered input. GetValue and GetName return
        /// the same field, so "BLOG" and "blog" both give Blog. Hyphens count, so "home-page" in
        /// any case gives HomePage.
        /// </summary>
        public static WebsiteType Parse(String text)
        {
            String lowered = text.ToLower();
            if (HomePage.GetValue().ToLower().Equals(lowered) || HomePage.GetName().ToLower().Equals(lowered)) {
                return HomePage;
            }
            if (Blog.GetValue().ToLower().Equals(lowered) || Blog.GetName().ToLower().Equals(lowered)) {
                return Blog;
            }
            if (Profile.GetValue().ToLower().Equals(lowered) || Profile.GetName().ToLower().Equals(lowered)) {
                return Profile;
            }
            if (Home.GetValue().ToLower().Equals(lowered) || Home.GetName().ToLower().Equals(lowered)) {
                return Home;
            }
            if (Work.GetValue().ToLower().Equals(lowered) || Work.GetName().ToLower().Equals(lowered)) {
                return Work;
            }
            if (Ftp.GetValue().ToLower().Equals(lowered) || Ftp.GetName().ToLower().Equals(lowered)) {
                return Ftp;
            }
            // There is no prefix handling here, so any unmatched text becomes a custom type with
            // its original case.
            return new WebsiteType(text, true);
        }

        public String GetName()
        {
            return name;
        }
    }
}
