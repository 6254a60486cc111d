/*
 * Maps an item-search XML response onto named output values, one group of values per returned
 * item. ApplyConfigValues resets state, builds a DocumentXmlReader from ConnectionSettings,
 * rejects a response with no Item nodes, and then walks Item[1] to Item[n]. For each item it
 * passes every shared field's XPath result to ConnectionSettings.QT or to
 * Response.StoreValueFromResponse, calls FillCategoryAttributes for the fields chosen by
 * CurrentCategory, and finally calls ConnectionSettings.LF. Response and CurrentCategory are
 * instance state that both methods share, so Response must be assigned before
 * FillCategoryAttributes runs. The static strings hold the input and output descriptors and the
 * category codes.
 */
using System;

namespace DynamoDbConnector {
	/// <summary>
	/// Abstract, with only a protected constructor, so only subclasses create instances. Each
	/// instance has its own CategoryList, CurrentCategory, Response and ItemPath. The category
	/// constants, the Categories map and the descriptor strings are static, so every instance and
	/// every subclass shares them.
	/// </summary>
	internal abstract class AmazonItemSearch :DataProviderBase {
		/// <summary>
		/// Holds the 42 category codes in the same order as AllCategories. FillCategoryAttributes
		/// walks this array when CurrentCategory is ALL, so an entry's position decides when its
		/// fields are passed relative to the other categories. As an instance field, its
		/// initializer runs at construction, after the static fields it reads are set, so no entry
		/// is null. The field is public and mutable: replacing or reordering the array changes what
		/// an ALL pass visits on that instance.
		/// </summary>
		public string[] CategoryList = new string[] { CategoryAll, CategoryApparel, CategoryAutomotive, CategoryBaby, CategoryBeauty, CategoryBooks, CategoryClassical, CategoryDigitalMusic, CategoryDvd, CategoryElectronics, CategoryGourmetFood, CategoryHealthPersonalCare, CategoryHomeGarden, CategoryIndustrial, CategoryJewelry, CategoryKindleStore, CategoryKitchen, CategoryMagazines, CategoryMerchants, CategoryMiscellaneous, CategoryMp3Downloads, CategoryMusic, CategoryMusicalInstruments, CategoryMusicTracks, CategoryOfficeProducts, CategoryOutdoorLiving, CategoryPcHardware, CategoryPetSupplies, CategoryPhoto, CategoryShoes, CategorySilverMerchants, CategorySoftware, CategorySportingGoods, CategoryTools, CategoryToys, CategoryUnboxVideo, CategoryVhs, CategoryVideo, CategoryVideoGames, CategoryWatches, CategoryWireless, CategoryWirelessAccessories };
		/// <summary>
		/// Chooses which branch of FillCategoryAttributes runs. The comparisons ignore case, so
		/// "books" and "BOOKS" pick the same branch. It starts as ALL, which makes every category's
		/// fields be read for each item. A value that matches no constant selects no branch and
		/// adds nothing beyond the shared fields.
		/// </summary>
		public string CurrentCategory = CategoryAll;
		/// <summary>
		/// Gets 42 q calls in the static constructor. Each call passes the upper-case code used by
		/// the matching Category constant and a mixed-case spelling, for example "PCHARDWARE" with
		/// "PCHardware". The field is static, so all instances and subclasses see the same object.
		/// </summary>
		internal static CategoryMap Categories;
		/// <summary>
		/// Null until ApplyConfigValues assigns a new DocumentXmlReader. FillCategoryAttributes
		/// reads through this field directly. If it is called first, every GetValue call hits a
		/// null reference, apart from the MERCHANTS branch and an unmatched category, which read
		/// nothing.
		/// </summary>
		internal ConfigurableXmlReader Response = null;
		/// <summary>
		/// XPath of the repeated item element. Both methods append "[n]/" to address one item, so
		/// the second item's ASIN is read from "/ItemSearchResponse/Items/Item[2]/ASIN". The
		/// TotalResults and TotalPages reads use their own absolute paths and do not follow changes
		/// to this field.
		/// </summary>
		internal string ItemPath = "/ItemSearchResponse/Items/Item";
		/// <summary>
		/// Static XML fragment declaring a namespace under the prefix amz, kept as plain text.
		/// </summary>
		public static string NamespaceDeclaration = "<ns prefix='amz' name='http://www.connector.example/ns?AmazonOps/v1/'/>";
		/// <summary>
		/// The static constructor runs once, before the type is first used. It runs after every
		/// static field initializer in the class, including those written below it, such as
		/// ProviderName and the Category constants. Its only work is to fill Categories.
		/// </summary>
		static AmazonItemSearch() {
			Categories = new CategoryMap();
			// Each call passes an upper-case code, identical to the matching Category constant,
			// together with a mixed-case spelling. The calls follow the same order as
			// CategoryList, from ALL to WIRELESSACCESSORIES.
			Categories.q("ALL", "All");
			Categories.q("APPAREL", "Apparel");
			Categories.q("AUTOMOTIVE", "Automotive");
			Categories.q("BABY", "Baby");
			Categories.q("BEAUTY", "Beauty");
			Categories.q("BOOKS", "Books");
			Categories.q("CLASSICAL", "Classical");
			Categories.q("DIGITALMUSIC", "DigitalMusic");
			Categories.q("DVD", "DVD");
			Categories.q("ELECTRONICS", "Electronics");
			Categories.q("GOURMETFOOD", "GourmetFood");
			Categories.q("HEALTHPERSONALCARE", "HealthPersonalCare");
			Categories.q("HOMEGARDEN", "HomeGarden");
			Categories.q("INDUSTRIAL", "Industrial");
			Categories.q("JEWELRY", "Jewelry");
			Categories.q("KINDLESTORE", "KindleStore");
			Categories.q("KITCHEN", "Kitchen");
			Categories.q("MAGAZINES", "Magazines");
			Categories.q("MERCHANTS", "Merchants");
			Categories.q("MISCELLANEOUS", "Miscellaneous");
			Categories.q("MP3DOWNLOADS", "MP3Downloads");
			Categories.q("MUSIC", "Music");
			Categories.q("MUSICALINSTRUMENTS", "MusicalInstruments");
			Categories.q("MUSICTRACKS", "MusicTracks");
			Categories.q("OFFICEPRODUCTS", "OfficeProducts");
			Categories.q("OUTDOORLIVING", "OutdoorLiving");
			Categories.q("PCHARDWARE", "PCHardware");
			Categories.q("PETSUPPLIES", "PetSupplies");
			Categories.q("PHOTO", "Photo");
			Categories.q("SHOES", "Shoes");
			Categories.q("SILVERMERCHANTS", "SilverMerchants");
			Categories.q("SOFTWARE", "Software");
			Categories.q("SPORTINGGOODS", "SportingGoods");
			Categories.q("TOOLS", "Tools");
			Categories.q("TOYS", "Toys");
			Categories.q("UNBOXVIDEO", "UnboxVideo");
			Categories.q("VHS", "VHS");
			Categories.q("VIDEO", "Video");
			Categories.q("VIDEOGAMES", "VideoGames");
			Categories.q("WATCHES", "Watches");
			Categories.q("WIRELESS", "Wireless");
			// Last of the 42 calls. The constants, CategoryList, AllCategories and this sequence
			// are parallel lists. A new category needs an entry in each, plus a branch in
			// FillCategoryAttributes if it reads extra fields.
			Categories.q("WIRELESSACCESSORIES", "WirelessAccessories");

		}
		public static string ProviderName = "amazon";
		/// <summary>
		/// Descriptor for the associatesid input, marked required='true' and carrying
		/// source='amazon_associatesid'. Like the other descriptor strings, it is stored as plain
		/// XML text and is not parsed in this class.
		/// </summary>
		public static string AssociatesIdInput = "<input name='associatesid' desc='The Amazon Associates id to use.' source='amazon_associatesid' required='true' />";
		/// <summary>
		/// Descriptor for the page input, default 1. Its text states ten items per page, so page 3
		/// would cover results 21 to 30. ApplyConfigValues does not assume ten items: it counts the
		/// Item nodes actually present in the response.
		/// </summary>
		public static string PageInput = "<input name='page' desc='The results are presented in pages of 10 items each. The page attribute gets the desired page.' default='1'/>";
		/// <summary>
		/// Descriptor for the review input, with values FALSE and TRUE and default FALSE.
		/// ApplyConfigValues fetches the review setting through ConnectionSettings.Qc and reads the
		/// eight review fields only when NumberParser.g returns true for it.
		/// </summary>
		public static string ReviewInput = "<input name='review' desc='Whether to include reviews. Reviews, at times are big, and can be optionally skipped.' values='FALSE,TRUE' default='FALSE'/>";
		/// <summary>
		/// Descriptor for the locale input, default 'us'. Its description lists five locale codes
		/// in parentheses.
		/// </summary>
		public static string LocaleInput = "<input name='locale' desc='Amazon.com (us), Amazon.fr (fr), Amazon.ca (ca) Amazon.de (de), and Amazon.co.uk (uk).' default='us' />";
		/// <summary>
		/// One output element per shared result field. The names ending in '#' are exactly the ones
		/// ApplyConfigValues hands to StoreValueFromResponse: the offer, similar-product and review
		/// fields. The unmarked names are all passed to ConnectionSettings.QT. Apostrophes are
		/// written as &amp;apos; because every desc attribute is in single quotes.
		/// </summary>
		public static string OutputDefinitions = "<output name='asin'             desc='Unique identifier assigned by Amazon.'/><output name='binding'          desc='Typically but not always similar to the product category. For example, for books it may indicate hardcover vs. papperback.'/><output name='brand'            desc='An item&apos;s brand.'/><output name='custrating'       desc='Average customer&apos;s rating in their review where a rating of 5 is the best.'/><output name='custreview#'      desc='Full text of the customer review.'/><output name='custreviewsum#'   desc='Summary of the customer review.'/><output name='custreviewasin#'  desc='ASIN of the product the customer reviewed.'/><output name='custreviewrating#'    desc='The customer&apos;s rating of the item.'/><output name='custreviewhelpful#'   desc='Number of helpful votes this review has received.'/><output name='custreviewvotes#'     desc='Total number of votes this review has received.'/><output name='custreviewdate#'      desc='Date of this review.'/><output name='ean'              desc='European Article Number, which is a number that uniquely identifies an item.'/><output name='edreview#'        desc='Editorial review.'/><output name='itemheight'       desc='The height of the item.'/><output name='itemheightunits'  desc='Units of the &apos;itemheight&apos; attribute.'/><output name='itemlength'       desc='The length of the item.'/><output name='itemlengthunits'  desc='Units of the &apos;itemlength&apos; attribute.'/><output name='itemweight'       desc='The weight of the item.'/><output name='itemweightunits'  desc='Units of the &apos;itemweight&apos; attribute.'/><output name='itemwidth'        desc='The width of the item.'/><output name='itemwidthunits'   desc='Units of the &apos;itemwidth&apos; attribute.'/><output name='largeimg'         desc='Url to the large image of the product.'/><output name='listprice'        desc='The list price for the item.'/><output name='lownewprice'      desc='The lowest price for the item new.'/><output name='lowusedprice'     desc='The lowest price for the item used.'/><output name='lowcollprice'     desc='The lowest price for the item collectible.'/><output name='lowrefurbprice'   desc='The lowest price for the item refurbished.'/><output name='mediumimg'        desc='Url to the medium image of the product.'/><output name='mpn'              desc='Manufacturer&apos;s part number.'/><output name='numitems'         desc='Number of returned items.'/><output name='numpages'         desc='Number of returned pages.'/><output name='offercondition#'  desc='Condition of the item in this offer.'/><output name='offermerchid#'    desc='Unique identifier for the merchant.'/><output name='offermerchurl#'   desc='URL to the merchant&apos;s Amazon site.'/><output name='offeravail#'      desc='How soon the item can be shipped.'/><output name='offerlistingid#'  desc='A number that uniquely identifies an offer listing. This number represents a sales offer from a specific merchant.'/><output name='offerprice#'      desc='Price the item is being offered for sale.'/><output name='offersss#'        desc='Is the offered item available for Super Saver Shipping?'/><output name='upc'              desc='Universal Product Code.'/><output name='productgroup'     desc='The product category an item belongs to.'/><output name='pkgheight'        desc='The height of the package.'/><output name='pkgheightunits'   desc='Units of the &apos;pkgheight&apos; attribute.'/><output name='pkglength'        desc='The length of the package.'/><output name='pkglengthunits'   desc='Units of the &apos;pkglength&apos; attribute.'/><output name='pkgweight'        desc='The weight of the package.'/><output name='pkgweightunits'   desc='Units of the &apos;pkgweight&apos; attribute.'/><output name='pkgwidth'         desc='The width of the package.'/><output name='pkgwidthunits'    desc='Units of the &apos;pkgwidth&apos; attribute.'/><output name='rank'             desc='Sales rank.'/><output name='similarasin#'     desc='Amazon identifier for a similar product.'/><output name='similartitle#'    desc='Title of a similar product.'/><output name='smallimg'         desc='Url to the small image of the product.'/><output name='title'            desc='Description or name of the product.'/><output name='totalnew'         desc='Total # of offers for the item new.'/><output name='totalused'        desc='Total # of offers for the item used.'/><output name='totalcoll'        desc='Total # of offers for the item collectible.'/><output name='totalrefurb'      desc='Total # of offers for the item refurbished.'/><output name='totaloffers'      desc='Total # of offers for the item.'/><output name='totalpages'       desc='Total # of pages of results for the search.'/><output name='totalresults'     desc='Total # of results for the search.'/><output name='url'              desc='URL to the product details at Amazon.'/>";
		/// <summary>
		/// Category codes are upper-case strings. FillCategoryAttributes matches CurrentCategory
		/// against them ignoring case, while the ALL loop tests CategoryList entries against
		/// CategoryAll with exact Equals. That test works because the list holds these same
		/// strings. The fields are static and not readonly; reassigning one later does not change
		/// the CategoryList of existing instances or the already built AllCategories.
		/// </summary>
		public static string CategoryAll = "ALL";
		public static string CategoryApparel = "APPAREL";
		public static string CategoryAutomotive = "AUTOMOTIVE";
		public static string CategoryBaby = "BABY";
		public static string CategoryBeauty = "BEAUTY";
		public static string CategoryBooks = "BOOKS";
		public static string CategoryClassical = "CLASSICAL";
		public static string CategoryDigitalMusic = "DIGITALMUSIC";
		public static string CategoryDvd = "DVD";
		public static string CategoryElectronics = "ELECTRONICS";
		public static string CategoryGourmetFood = "GOURMETFOOD";
		public static string CategoryHealthPersonalCare = "HEALTHPERSONALCARE";
		public static string CategoryHomeGarden = "HOMEGARDEN";
		public static string CategoryIndustrial = "INDUSTRIAL";
		public static string CategoryJewelry = "JEWELRY";
		public static string CategoryKindleStore = "KINDLESTORE";
		public static string CategoryKitchen = "KITCHEN";
		public static string CategoryMagazines = "MAGAZINES";
		public static string CategoryMerchants = "MERCHANTS";
		public static string CategoryMiscellaneous = "MISCELLANEOUS";
		public static string CategoryMp3Downloads = "MP3DOWNLOADS";
		public static string CategoryMusic = "MUSIC";
		public static string CategoryMusicalInstruments = "MUSICALINSTRUMENTS";
		public static string CategoryMusicTracks = "MUSICTRACKS";
		public static string CategoryOfficeProducts = "OFFICEPRODUCTS";
		public static string CategoryOutdoorLiving = "OUTDOORLIVING";
		public static string CategoryPcHardware = "PCHARDWARE";
		public static string CategoryPetSupplies = "PETSUPPLIES";
		public static string CategoryPhoto = "PHOTO";
		public static string CategoryShoes = "SHOES";
		public static string CategorySilverMerchants = "SILVERMERCHANTS";
		public static string CategorySoftware = "SOFTWARE";
		public static string CategorySportingGoods = "SPORTINGGOODS";
		public static string CategoryTools = "TOOLS";
		public static string CategoryToys = "TOYS";
		public static string CategoryUnboxVideo = "UNBOXVIDEO";
		public static string CategoryVhs = "VHS";
		public static string CategoryVideo = "VIDEO";
		public static string CategoryVideoGames = "VIDEOGAMES";
		public static string CategoryWatches = "WATCHES";
		public static string CategoryWireless = "WIRELESS";
		public static string CategoryWirelessAccessories = "WIRELESSACCESSORIES";
		/// <summary>
		/// Comma-joined list of all 42 codes, "ALL,APPAREL,AUTOMOTIVE,...". Static initializers run
		/// in the order they are written, so this line must stay below the constants it joins.
		/// Placed above them it would see nulls, which string concatenation treats as empty, and it
		/// would hold just 41 commas.
		/// </summary>
		public static string AllCategories = CategoryAll + "," + CategoryApparel + "," + CategoryAutomotive + "," + CategoryBaby + "," + CategoryBeauty + "," + CategoryBooks + "," + CategoryClassical + "," + CategoryDigitalMusic + "," + CategoryDvd + "," + CategoryElectronics + "," + CategoryGourmetFood + "," + CategoryHealthPersonalCare + "," + CategoryHomeGarden + "," + CategoryIndustrial + "," + CategoryJewelry + "," + CategoryKindleStore + "," + CategoryKitchen + "," + CategoryMagazines + "," + CategoryMerchants + "," + CategoryMiscellaneous + "," + CategoryMp3Downloads + "," + CategoryMusic + "," + CategoryMusicalInstruments + "," + CategoryMusicTracks + "," + CategoryOfficeProducts + "," + CategoryOutdoorLiving + "," + CategoryPcHardware + "," + CategoryPetSupplies + "," + CategoryPhoto + "," + CategoryShoes + "," + CategorySilverMerchants + "," + CategorySoftware + "," + CategorySportingGoods + "," + CategoryTools + "," + CategoryToys + "," + CategoryUnboxVideo + "," + CategoryVhs + "," + CategoryVideo + "," + CategoryVideoGames + "," + CategoryWatches + "," + CategoryWireless + "," + CategoryWirelessAccessories;
		/// <summary>
		/// Protected and empty, so only subclasses construct instances. The instance field
		/// initializers run before this body: CategoryList, CurrentCategory set to ALL, ItemPath,
		/// and Response set to null.
		/// </summary>
		protected AmazonItemSearch() {
		}
		/// <summary>
		/// Turns one response into outputs, in a fixed order: Reset, a fresh reader, the empty
		/// check, then one pass per item. Within a pass the shared fields come first,
		/// FillCategoryAttributes second and ConnectionSettings.LF last. A category field that
		/// reuses a shared name, such as brand or numitems, is therefore passed after the shared
		/// value for the same item. An exception part way through the loop leaves the earlier items
		/// already passed to QT and LF.
		/// </summary>
		public void ApplyConfigValues() {
			// Reset is called before Response is replaced. Whatever it acts on is handled while
			// Response still refers to the previous reader, or to null on the first call.
			this.Reset();
			// Every call builds a new DocumentXmlReader from ConnectionSettings and
			// connectionBuilder and replaces any earlier reader. The loop below and
			// FillCategoryAttributes both read only through this field.
			this.Response = new DocumentXmlReader(this.ConnectionSettings, this.connectionBuilder);
			// The negated ">= 1" means the same as "< 1", so a response with zero Item nodes ends
			// the call here. The method throws what ErrorFactory.j returns for the exception name
			// and message shown. No QT or LF call has been made at that point.
			if (!(this.Response.CountNodes(this.ItemPath) >= 1)) {
				throw ErrorFactory.j("AwsCoreException", "No items found.", new object[0]);
			}
			// XPath positions start at 1, so the index starts at 1 and not 0; Item[0] would match
			// no node.
			int itemIndex = 1;
			// The bound is inclusive, and CountNodes is evaluated again before every pass. With
			// three Item nodes the passes use indexes 1, 2 and 3, and the loop stops when
			// itemIndex becomes 4.
			while (itemIndex <= this.Response.CountNodes(this.ItemPath)) {
				// For itemIndex 2 this gives "/ItemSearchResponse/Items/Item[2]/". Every relative
				// suffix below, such as "ASIN" or "ItemAttributes/Title", is then resolved inside
				// the second item only. The prefix already ends with a slash, so the suffixes do
				// not start with one.
				string itemPrefix = this.ItemPath + "[" + itemIndex + "]/";
				// Each shared field is passed to ConnectionSettings.QT under its output name, with
				// the GetValue result for the item-scoped path as the value. A null second
				// GetValue argument is used for every plain value.
				this.ConnectionSettings.QT("title", this.Response.GetValue(itemPrefix + "ItemAttributes/Title", null));
				this.ConnectionSettings.QT("asin", this.Response.GetValue(itemPrefix + "ASIN", null));
				this.ConnectionSettings.QT("url", this.Response.GetValue(itemPrefix + "DetailPageURL", null));
				this.ConnectionSettings.QT("smallimg", this.Response.GetValue(itemPrefix + "SmallImage/URL", null));
				this.ConnectionSettings.QT("mediumimg", this.Response.GetValue(itemPrefix + "MediumImage/URL", null));
				this.ConnectionSettings.QT("largeimg", this.Response.GetValue(itemPrefix + "LargeImage/URL", null));
				this.ConnectionSettings.QT("rank", this.Response.GetValue(itemPrefix + "SalesRank", null));
				this.ConnectionSettings.QT("listprice", this.Response.GetValue(itemPrefix + "ItemAttributes/ListPrice/FormattedPrice", null));
				// numitems reads an absolute path outside the item, so every item gets the same
				// value. totalresults below reads the same node, and numpages and totalpages share
				// the TotalPages node. For three items and a TotalResults of 57, each of the three
				// passes hands 57 to both numitems and totalresults.
				this.ConnectionSettings.QT("numitems", this.Response.GetValue("/ItemSearchResponse/Items/TotalResults", null));
				this.ConnectionSettings.QT("numpages", this.Response.GetValue("/ItemSearchResponse/Items/TotalPages", null));
				// The error message is read from an Errors node inside the current item's prefix,
				// not from a response-level node.
				this.ConnectionSettings.QT("error", this.Response.GetValue(itemPrefix + "Errors/Error/Message", null));
				this.ConnectionSettings.QT("binding", this.Response.GetValue(itemPrefix + "ItemAttributes/Binding", null));
				this.ConnectionSettings.QT("brand", this.Response.GetValue(itemPrefix + "ItemAttributes/Brand", null));
				this.ConnectionSettings.QT("mpn", this.Response.GetValue(itemPrefix + "ItemAttributes/MPN", null));
				this.ConnectionSettings.QT("ean", this.Response.GetValue(itemPrefix + "ItemAttributes/EAN", null));
				this.ConnectionSettings.QT("upc", this.Response.GetValue(itemPrefix + "ItemAttributes/UPC", null));
				// Dimension fields come in pairs that read one path twice: once with null for the
				// value output, such as itemheight, and once with "Units" for its companion, such
				// as itemheightunits. The same pairing covers the four item dimensions here and
				// the four package dimensions below.
				this.ConnectionSettings.QT("itemheight", this.Response.GetValue(itemPrefix + "ItemAttributes/ItemDimensions/Height", null));
				this.ConnectionSettings.QT("itemheightunits", this.Response.GetValue(itemPrefix + "ItemAttributes/ItemDimensions/Height", "Units"));
				this.ConnectionSettings.QT("itemwidth", this.Response.GetValue(itemPrefix + "ItemAttributes/ItemDimensions/Width", null));
				this.ConnectionSettings.QT("itemwidthunits", this.Response.GetValue(itemPrefix + "ItemAttributes/ItemDimensions/Width", "Units"));
				this.ConnectionSettings.QT("itemweight", this.Response.GetValue(itemPrefix + "ItemAttributes/ItemDimensions/Weight", null));
				this.ConnectionSettings.QT("itemweightunits", this.Response.GetValue(itemPrefix + "ItemAttributes/ItemDimensions/Weight", "Units"));
				this.ConnectionSettings.QT("itemlength", this.Response.GetValue(itemPrefix + "ItemAttributes/ItemDimensions/Length", null));
				this.ConnectionSettings.QT("itemlengthunits", this.Response.GetValue(itemPrefix + "ItemAttributes/ItemDimensions/Length", "Units"));
				this.ConnectionSettings.QT("pkgheight", this.Response.GetValue(itemPrefix + "ItemAttributes/PackageDimensions/Height", null));
				this.ConnectionSettings.QT("pkgheightunits", this.Response.GetValue(itemPrefix + "ItemAttributes/PackageDimensions/Height", "Units"));
				this.ConnectionSettings.QT("pkgwidth", this.Response.GetValue(itemPrefix + "ItemAttributes/PackageDimensions/Width", null));
				this.ConnectionSettings.QT("pkgwidthunits", this.Response.GetValue(itemPrefix + "ItemAttributes/PackageDimensions/Width", "Units"));
				this.ConnectionSettings.QT("pkgweight", this.Response.GetValue(itemPrefix + "ItemAttributes/PackageDimensions/Weight", null));
				this.ConnectionSettings.QT("pkgweightunits", this.Response.GetValue(itemPrefix + "ItemAttributes/PackageDimensions/Weight", "Units"));
				this.ConnectionSettings.QT("pkglength", this.Response.GetValue(itemPrefix + "ItemAttributes/PackageDimensions/Length", null));
				this.ConnectionSettings.QT("pkglengthunits", this.Response.GetValue(itemPrefix + "ItemAttributes/PackageDimensions/Length", "Units"));
				this.ConnectionSettings.QT("productgroup", this.Response.GetValue(itemPrefix + "ItemAttributes/ProductGroup", null));
				// From here the paths leave ItemAttributes and read CustomerReviews, OfferSummary
				// and Offers directly under the item prefix. The four lowest-price fields read
				// each price's FormattedPrice child.
				this.ConnectionSettings.QT("custrating", this.Response.GetValue(itemPrefix + "CustomerReviews/AverageRating", null));
				this.ConnectionSettings.QT("lownewprice", this.Response.GetValue(itemPrefix + "OfferSummary/LowestNewPrice/FormattedPrice", null));
				this.ConnectionSettings.QT("lowusedprice", this.Response.GetValue(itemPrefix + "OfferSummary/LowestUsedPrice/FormattedPrice", null));
				this.ConnectionSettings.QT("lowcollprice", this.Response.GetValue(itemPrefix + "OfferSummary/LowestCollectiblePrice/FormattedPrice", null));
				this.ConnectionSettings.QT("lowrefurbprice", this.Response.GetValue(itemPrefix + "OfferSummary/LowestRefurbishedPrice/FormattedPrice", null));
				this.ConnectionSettings.QT("totalnew", this.Response.GetValue(itemPrefix + "OfferSummary/TotalNew", null));
				this.ConnectionSettings.QT("totalused", this.Response.GetValue(itemPrefix + "OfferSummary/TotalUsed", null));
				this.ConnectionSettings.QT("totalcoll", this.Response.GetValue(itemPrefix + "OfferSummary/TotalCollectible", null));
				this.ConnectionSettings.QT("totalrefurb", this.Response.GetValue(itemPrefix + "OfferSummary/TotalRefurbished", null));
				// totaloffers comes from Offers/TotalOffers, while the four per-condition totals
				// above come from OfferSummary, a different part of the item.
				this.ConnectionSettings.QT("totaloffers", this.Response.GetValue(itemPrefix + "Offers/TotalOffers", null));
				this.ConnectionSettings.QT("totalresults", this.Response.GetValue("/ItemSearchResponse/Items/TotalResults", null));
				this.ConnectionSettings.QT("totalpages", this.Response.GetValue("/ItemSearchResponse/Items/TotalPages", null));
				// The offer and similar-product fields go through StoreValueFromResponse, with the
				// output name and the item-scoped path, instead of GetValue plus QT. These are the
				// '#' names in OutputDefinitions. Their paths, such as Offers/Offer/..., can match
				// several nodes within one item.
				this.Response.StoreValueFromResponse("offermerchid", itemPrefix + "Offers/Offer/Merchant/MerchantId", null);
				this.Response.StoreValueFromResponse("offeravail", itemPrefix + "Offers/Offer/OfferListing/Availability", null);
				this.Response.StoreValueFromResponse("offerlistingid", itemPrefix + "Offers/Offer/OfferListing/OfferListingId", null);
				this.Response.StoreValueFromResponse("offerprice", itemPrefix + "Offers/Offer/OfferListing/Price/FormattedPrice", null);
				this.Response.StoreValueFromResponse("offermerchurl", itemPrefix + "Offers/Offer/Merchant/GlancePage", null);
				this.Response.StoreValueFromResponse("offercondition", itemPrefix + "Offers/Offer/OfferAttributes/Condition", null);
				this.Response.StoreValueFromResponse("offersss", itemPrefix + "Offers/Offer/IsEligibleForSuperSaverShipping", null);
				// Similar-product ASIN and title are read through separate paths under
				// SimilarProducts/SimilarProduct, one StoreValueFromResponse call each.
				this.Response.StoreValueFromResponse("similarasin", itemPrefix + "SimilarProducts/SimilarProduct/ASIN", null);
				this.Response.StoreValueFromResponse("similartitle", itemPrefix + "SimilarProducts/SimilarProduct/Title", null);
				// Review fields are read only when NumberParser.g returns true for the value that
				// ConnectionSettings.Qc gives for "review", an input whose descriptor defaults to
				// FALSE. If the test fails, none of the eight review outputs is stored for the
				// item.
				if (NumberParser.g(this.ConnectionSettings.Qc("review"))) {
					this.Response.StoreValueFromResponse("edreview", itemPrefix + "EditorialReviews/EditorialReview/Content", null);
					this.Response.StoreValueFromResponse("custreview", itemPrefix + "CustomerReviews/Review/Content", null);
					this.Response.StoreValueFromResponse("custreviewsum", itemPrefix + "CustomerReviews/Review/Summary", null);
					this.Response.StoreValueFromResponse("custreviewasin", itemPrefix + "CustomerReviews/Review/ASIN", null);
					this.Response.StoreValueFromResponse("custreviewrating", itemPrefix + "CustomerReviews/Review/Rating", null);
					this.Response.StoreValueFromResponse("custreviewhelpful", itemPrefix + "CustomerReviews/Review/HelpfulVotes", null);
					this.Response.StoreValueFromResponse("custreviewvotes", itemPrefix + "CustomerReviews/Review/TotalVotes", null);
					this.Response.StoreValueFromResponse("custreviewdate", itemPrefix + "CustomerReviews/Review/Date", null);
				}
				// Category fields are added with the same itemIndex, so they come from the same
				// item, after the shared fields and before LF. Where a category reuses a shared
				// name, its call comes second. GOURMETFOOD passes numitems from
				// ItemAttributes/NumberOfItems after the shared numitems from TotalResults.
				// CLASSICAL and KITCHEN pass brand again from the same ItemAttributes/Brand path.
				this.FillCategoryAttributes(itemIndex);
				// ConnectionSettings.LF is called once per completed item, after that item's
				// shared and category fields and before the next item's first read.
				this.ConnectionSettings.LF();
				itemIndex++;
			}
		}
		/// <summary>
		/// Reads the extra fields of one item through an else-if chain on CurrentCategory, where
		/// the first case-insensitive match wins. ALL visits every other category through
		/// recursion. The MERCHANTS branch is empty, and a value matching no constant reads
		/// nothing. Response must already be set, which ApplyConfigValues does before calling this
		/// method. itemIndex is 1-based, like the XPath position it builds.
		/// </summary>
		public void FillCategoryAttributes(int itemIndex) {
			// Same prefix form as in ApplyConfigValues, so the first item gives
			// "/ItemSearchResponse/Items/Item[1]/". Each recursive call rebuilds it from the same
			// itemIndex, so every visited category reads the same item.
			string itemPrefix = this.ItemPath + "[" + itemIndex + "]/";
			// ALL is handled by pointing CurrentCategory at each real category in turn and
			// re-entering this method, so the branches below serve both a single category and the
			// ALL pass.
			if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryAll)) {
				// The caller's value is saved so the loop can put it back. Without the restore the
				// field would be left at WIRELESSACCESSORIES, the last list entry, and the next
				// item would read only that category's fields. No try/finally surrounds the loop,
				// so an exception from a read leaves CurrentCategory at the category being read
				// when it was thrown.
				string previousCategory = this.CurrentCategory;
				int categoryIndex = 0;
				while (categoryIndex < this.CategoryList.Length) {
					// Skipping ALL keeps the recursion one level deep, because every other code
					// lands in a branch that never recurses; with the 42-entry list that is 41
					// recursive calls per item. This test is case-sensitive while dispatch is not,
					// so a lower-case "all" added to CategoryList would pass the test and recurse
					// without end.
					if (!this.CategoryList[categoryIndex].Equals(CategoryAll)) {
						// The category is handed over through the field, not as an argument, so
						// during each recursive call CurrentCategory on this instance holds the
						// visited category, not ALL.
						this.CurrentCategory = this.CategoryList[categoryIndex];
						this.FillCategoryAttributes(itemIndex);
					}
					categoryIndex++;
				}
				// Restores the saved value, in whatever casing the caller set, so the next item's
				// call takes the ALL branch again.
				this.CurrentCategory = previousCategory;
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryApparel)) {
				// APPAREL reads ten ItemAttributes fields. clothingsize and size come from
				// different elements, ClothingSize and Size. Under ALL, names it shares with later
				// branches, such as color or manufacturer, are passed again by those branches for
				// the same item.
				this.ConnectionSettings.QT("clothingsize", this.Response.GetValue(itemPrefix + "ItemAttributes/ClothingSize", null));
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("dept", this.Response.GetValue(itemPrefix + "ItemAttributes/Department", null));
				this.ConnectionSettings.QT("fabric", this.Response.GetValue(itemPrefix + "ItemAttributes/FabricType", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("size", this.Response.GetValue(itemPrefix + "ItemAttributes/Size", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryAutomotive)) {
				// AUTOMOTIVE reads four fields. label, manufacturer and studio recur in most
				// branches below, each from the element of the same name, so under ALL one item's
				// value is passed many times under each of these names.
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryBaby)) {
				// BABY reads maxage and maxweight as value/units pairs on one element each, the
				// same pattern as the dimension fields. TOYS also reads maxage and maxageunits
				// from ManufacturerMaximumAge.
				this.ConnectionSettings.QT("batteriesincl", this.Response.GetValue(itemPrefix + "ItemAttributes/BatteriesIncluded", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("maxage", this.Response.GetValue(itemPrefix + "ItemAttributes/ManufacturerMaximumAge", null));
				this.ConnectionSettings.QT("maxageunits", this.Response.GetValue(itemPrefix + "ItemAttributes/ManufacturerMaximumAge", "Units"));
				this.ConnectionSettings.QT("maxweight", this.Response.GetValue(itemPrefix + "ItemAttributes/MaximumWeightRecommendation", null));
				this.ConnectionSettings.QT("maxweightunits", this.Response.GetValue(itemPrefix + "ItemAttributes/MaximumWeightRecommendation", "Units"));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryBeauty)) {
				// BEAUTY's vardesc reads VariationDescription; HEALTHPERSONALCARE reads the same
				// element under the same name.
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
				this.ConnectionSettings.QT("vardesc", this.Response.GetValue(itemPrefix + "ItemAttributes/VariationDescription", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryBooks)) {
				// BOOKS is the only branch reading deweydecimal, isbn and readinglevel. pubdate
				// comes from PublicationDate, which KINDLESTORE also reads, separate from the
				// releasedate that most other branches read.
				this.ConnectionSettings.QT("author", this.Response.GetValue(itemPrefix + "ItemAttributes/Author", null));
				this.ConnectionSettings.QT("deweydecimal", this.Response.GetValue(itemPrefix + "ItemAttributes/DeweyDecimalNumber", null));
				this.ConnectionSettings.QT("edition", this.Response.GetValue(itemPrefix + "ItemAttributes/Edition", null));
				this.ConnectionSettings.QT("isbn", this.Response.GetValue(itemPrefix + "ItemAttributes/ISBN", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("pubdate", this.Response.GetValue(itemPrefix + "ItemAttributes/PublicationDate", null));
				this.ConnectionSettings.QT("readinglevel", this.Response.GetValue(itemPrefix + "ItemAttributes/ReadingLevel", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryClassical)) {
				// CLASSICAL reads brand from the same path as the shared brand field, so that
				// value is passed a second time for the item. Its creator read takes Creator with
				// no Role predicate, unlike the DVD, VIDEO and WATCHES branches.
				this.ConnectionSettings.QT("author", this.Response.GetValue(itemPrefix + "ItemAttributes/Author", null));
				this.ConnectionSettings.QT("brand", this.Response.GetValue(itemPrefix + "ItemAttributes/Brand", null));
				this.ConnectionSettings.QT("creator", this.Response.GetValue(itemPrefix + "ItemAttributes/Creator", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("numdiscs", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfDiscs", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryDigitalMusic)) {
				// DIGITALMUSIC passes artist through QT with a single GetValue. MP3DOWNLOADS,
				// MUSIC and MUSICTRACKS hand artist to StoreValueFromResponse, so under ALL both
				// routes are used for this name on the same item.
				this.ConnectionSettings.QT("artist", this.Response.GetValue(itemPrefix + "ItemAttributes/Artist", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryDvd)) {
				// DVD uses both routes. actor, format, the three Creator roles, director and the
				// language name/type pair go to StoreValueFromResponse, and the rest go through QT
				// with GetValue.
				this.Response.StoreValueFromResponse("actor", itemPrefix + "ItemAttributes/Actor", null);
				this.ConnectionSettings.QT("aspectratio", this.Response.GetValue(itemPrefix + "ItemAttributes/AspectRatio", null));
				this.Response.StoreValueFromResponse("format", itemPrefix + "ItemAttributes/Format", null);
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				// Creator[@Role='Cinematographer'] is an XPath predicate that keeps only Creator
				// elements whose Role attribute equals that string. producer and writer use the
				// same form with their own roles.
				this.Response.StoreValueFromResponse("cinematographer", itemPrefix + "ItemAttributes/Creator[@Role='Cinematographer']", null);
				this.Response.StoreValueFromResponse("producer", itemPrefix + "ItemAttributes/Creator[@Role='Producer']", null);
				this.Response.StoreValueFromResponse("writer", itemPrefix + "ItemAttributes/Creator[@Role='Writer']", null);
				// rating reads AudienceRating. region is read here and again a few lines below
				// from the same RegionCode path, so it is passed twice with the same value.
				this.ConnectionSettings.QT("rating", this.Response.GetValue(itemPrefix + "ItemAttributes/AudienceRating", null));
				this.ConnectionSettings.QT("region", this.Response.GetValue(itemPrefix + "ItemAttributes/RegionCode", null));
				this.Response.StoreValueFromResponse("director", itemPrefix + "ItemAttributes/Director", null);
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("region", this.Response.GetValue(itemPrefix + "ItemAttributes/RegionCode", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				// theatrereleasedate reads TheatricalReleaseDate, separate from releasedate above.
				// runtime and runtimeunits are a value/units pair on RunningTime.
				this.ConnectionSettings.QT("theatrereleasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/TheatricalReleaseDate", null));
				this.ConnectionSettings.QT("runtime", this.Response.GetValue(itemPrefix + "ItemAttributes/RunningTime", null));
				this.ConnectionSettings.QT("runtimeunits", this.Response.GetValue(itemPrefix + "ItemAttributes/RunningTime", "Units"));
				// Language name and type come from parallel paths under Languages/Language, each
				// path possibly matching several Language nodes. MAGAZINES and VIDEO store the
				// same two paths under the same names.
				this.Response.StoreValueFromResponse("langname", itemPrefix + "ItemAttributes/Languages/Language/Name", null);
				this.Response.StoreValueFromResponse("langtype", itemPrefix + "ItemAttributes/Languages/Language/Type", null);
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryElectronics)) {
				// ELECTRONICS reads bus speed and system memory fields. memorysizemax reads
				// SystemMemorySizeMax, separate from memorysize. memorytype is read twice in this
				// branch from SystemMemoryType.
				this.ConnectionSettings.QT("busspeed", this.Response.GetValue(itemPrefix + "ItemAttributes/SystemBusSpeed", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("memorytype", this.Response.GetValue(itemPrefix + "ItemAttributes/SystemMemoryType", null));
				this.ConnectionSettings.QT("memorysize", this.Response.GetValue(itemPrefix + "ItemAttributes/SystemMemorySize", null));
				this.ConnectionSettings.QT("memorysizemax", this.Response.GetValue(itemPrefix + "ItemAttributes/SystemMemorySizeMax", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("memorytype", this.Response.GetValue(itemPrefix + "ItemAttributes/SystemMemoryType", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryGourmetFood)) {
				// GOURMETFOOD reads numitems from ItemAttributes/NumberOfItems, under the same
				// name that the shared fields fill from the response-level TotalResults, and this
				// read comes later in the pass. HEALTHPERSONALCARE, HOMEGARDEN, INDUSTRIAL,
				// OFFICEPRODUCTS, OUTDOORLIVING, PCHARDWARE and TOOLS do the same.
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("numitems", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfItems", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryHealthPersonalCare)) {
				// isautographed and ismemorabilia each read the element of the same name. They
				// recur across many branches, including INDUSTRIAL, KITCHEN, SOFTWARE, TOYS and
				// WATCHES.
				this.ConnectionSettings.QT("isautographed", this.Response.GetValue(itemPrefix + "ItemAttributes/IsAutographed", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("numitems", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfItems", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
				this.ConnectionSettings.QT("vardesc", this.Response.GetValue(itemPrefix + "ItemAttributes/VariationDescription", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryHomeGarden)) {
				// HOMEGARDEN reads the same fields as INDUSTRIAL without the two flags. Its size
				// read uses ItemAttributes/Size, as APPAREL does.
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("numitems", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfItems", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("size", this.Response.GetValue(itemPrefix + "ItemAttributes/Size", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryIndustrial)) {
				this.ConnectionSettings.QT("isautographed", this.Response.GetValue(itemPrefix + "ItemAttributes/IsAutographed", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("numitems", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfItems", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("size", this.Response.GetValue(itemPrefix + "ItemAttributes/Size", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryJewelry)) {
				// JEWELRY makes sixteen reads, most found only here. gemweight and metalweight
				// read TotalGemWeight and TotalMetalWeight with null, so they have no Units
				// companion. clasptype reads ClaspType, as WATCHES does.
				this.ConnectionSettings.QT("backfinding", this.Response.GetValue(itemPrefix + "ItemAttributes/BackFinding", null));
				this.ConnectionSettings.QT("chaintype", this.Response.GetValue(itemPrefix + "ItemAttributes/ChainType", null));
				this.ConnectionSettings.QT("clasptype", this.Response.GetValue(itemPrefix + "ItemAttributes/ClaspType", null));
				this.ConnectionSettings.QT("gemtype", this.Response.GetValue(itemPrefix + "ItemAttributes/GemType", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("materialtype", this.Response.GetValue(itemPrefix + "ItemAttributes/MaterialType", null));
				this.ConnectionSettings.QT("metalstamp", this.Response.GetValue(itemPrefix + "ItemAttributes/MetalStamp", null));
				this.ConnectionSettings.QT("metaltype", this.Response.GetValue(itemPrefix + "ItemAttributes/MetalType", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("size", this.Response.GetValue(itemPrefix + "ItemAttributes/Size", null));
				this.ConnectionSettings.QT("settingtype", this.Response.GetValue(itemPrefix + "ItemAttributes/SettingType", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
				this.ConnectionSettings.QT("gemweight", this.Response.GetValue(itemPrefix + "ItemAttributes/TotalGemWeight", null));
				this.ConnectionSettings.QT("metalweight", this.Response.GetValue(itemPrefix + "ItemAttributes/TotalMetalWeight", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryKindleStore)) {
				// KINDLESTORE reads author as BOOKS does, and it reads both pubdate and
				// releasedate.
				this.ConnectionSettings.QT("author", this.Response.GetValue(itemPrefix + "ItemAttributes/Author", null));
				// format goes through QT with one GetValue here. DVD, MAGAZINES, MUSIC,
				// MUSICTRACKS, SOFTWARE, VIDEO and VIDEOGAMES hand format to
				// StoreValueFromResponse instead.
				this.ConnectionSettings.QT("format", this.Response.GetValue(itemPrefix + "ItemAttributes/Format", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("pubdate", this.Response.GetValue(itemPrefix + "ItemAttributes/PublicationDate", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryKitchen)) {
				// KITCHEN reads brand from the same path as the shared brand field, so the value
				// goes out twice for the item. warranty reads Warranty, which WIRELESSACCESSORIES
				// also reads.
				this.ConnectionSettings.QT("brand", this.Response.GetValue(itemPrefix + "ItemAttributes/Brand", null));
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("country", this.Response.GetValue(itemPrefix + "ItemAttributes/Country", null));
				this.ConnectionSettings.QT("isautographed", this.Response.GetValue(itemPrefix + "ItemAttributes/IsAutographed", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("materialtype", this.Response.GetValue(itemPrefix + "ItemAttributes/MaterialType", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("size", this.Response.GetValue(itemPrefix + "ItemAttributes/Size", null));
				this.ConnectionSettings.QT("warranty", this.Response.GetValue(itemPrefix + "ItemAttributes/Warranty", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryMagazines)) {
				// MAGAZINES reads leadtime and leadtimeunits as a value/units pair on
				// FirstIssueLeadTime. The magazine type goes out under the short name "type", and
				// sublength reads SubscriptionLength.
				this.ConnectionSettings.QT("leadtime", this.Response.GetValue(itemPrefix + "ItemAttributes/FirstIssueLeadTime", null));
				this.ConnectionSettings.QT("leadtimeunits", this.Response.GetValue(itemPrefix + "ItemAttributes/FirstIssueLeadTime", "Units"));
				this.Response.StoreValueFromResponse("format", itemPrefix + "ItemAttributes/Format", null);
				this.ConnectionSettings.QT("issuesperyear", this.Response.GetValue(itemPrefix + "ItemAttributes/IssuesPerYear", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.Response.StoreValueFromResponse("langname", itemPrefix + "ItemAttributes/Languages/Language/Name", null);
				this.Response.StoreValueFromResponse("langtype", itemPrefix + "ItemAttributes/Languages/Language/Type", null);
				this.ConnectionSettings.QT("type", this.Response.GetValue(itemPrefix + "ItemAttributes/MagazineType", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("numissues", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfIssues", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
				this.ConnectionSettings.QT("sublength", this.Response.GetValue(itemPrefix + "ItemAttributes/SubscriptionLength", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryMerchants)) {
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryMiscellaneous)) {
				// The MERCHANTS test just above has an empty body, so MERCHANTS, whether set
				// directly or visited during ALL, reads nothing beyond the shared fields but still
				// ends the chain. MISCELLANEOUS reads color and dept as APPAREL does, plus the
				// common fields.
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("dept", this.Response.GetValue(itemPrefix + "ItemAttributes/Department", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryMp3Downloads)) {
				// MP3DOWNLOADS stores artist through StoreValueFromResponse. Its other reads are
				// label, manufacturer, publisher, releasedate and studio.
				this.Response.StoreValueFromResponse("artist", itemPrefix + "ItemAttributes/Artist", null);
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryMusic)) {
				// MUSIC and MUSICTRACKS read the same eight fields, with artist and format stored
				// and numdiscs read from NumberOfDiscs as in CLASSICAL. MUSICTRACKS adds tracks.
				this.Response.StoreValueFromResponse("artist", itemPrefix + "ItemAttributes/Artist", null);
				this.Response.StoreValueFromResponse("format", itemPrefix + "ItemAttributes/Format", null);
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("numdiscs", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfDiscs", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryMusicalInstruments)) {
				// MUSICALINSTRUMENTS reads batteriesincl from BatteriesIncluded, as BABY,
				// OUTDOORLIVING, PCHARDWARE, SPORTINGGOODS, TOOLS, TOYS and WIRELESSACCESSORIES
				// do.
				this.ConnectionSettings.QT("batteriesincl", this.Response.GetValue(itemPrefix + "ItemAttributes/BatteriesIncluded", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryMusicTracks)) {
				this.Response.StoreValueFromResponse("artist", itemPrefix + "ItemAttributes/Artist", null);
				this.Response.StoreValueFromResponse("format", itemPrefix + "ItemAttributes/Format", null);
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("numdiscs", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfDiscs", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
				// tracks reads Tracks/Disc/Track directly under the item prefix, outside
				// ItemAttributes. The path can match several Track nodes across several Disc
				// nodes.
				this.Response.StoreValueFromResponse("tracks", itemPrefix + "Tracks/Disc/Track", null);
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryOfficeProducts)) {
				// OFFICEPRODUCTS reads disclaimer from LegalDisclaimer, as VIDEOGAMES and
				// WIRELESSACCESSORIES do.
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("disclaimer", this.Response.GetValue(itemPrefix + "ItemAttributes/LegalDisclaimer", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("numitems", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfItems", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryOutdoorLiving)) {
				// OUTDOORLIVING combines batteriesincl, color, both flags and the per-item
				// numitems with the common fields.
				this.ConnectionSettings.QT("batteriesincl", this.Response.GetValue(itemPrefix + "ItemAttributes/BatteriesIncluded", null));
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("isautographed", this.Response.GetValue(itemPrefix + "ItemAttributes/IsAutographed", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("numitems", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfItems", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryPcHardware)) {
				// PCHARDWARE is the only branch that reads specialfeatures, from SpecialFeatures.
				this.ConnectionSettings.QT("batteriesincl", this.Response.GetValue(itemPrefix + "ItemAttributes/BatteriesIncluded", null));
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("numitems", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfItems", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("specialfeatures", this.Response.GetValue(itemPrefix + "ItemAttributes/SpecialFeatures", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryPetSupplies)) {
				// PETSUPPLIES reads color and size along with the common label, manufacturer,
				// model, publisher, releasedate and studio.
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("size", this.Response.GetValue(itemPrefix + "ItemAttributes/Size", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryPhoto)) {
				// PHOTO, SHOES, SILVERMERCHANTS, UNBOXVIDEO and VHS read the same six fields,
				// label, manufacturer, model, publisher, releasedate and studio, each from the
				// element of the same name. WIRELESS adds color to that set.
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryShoes)) {
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategorySilverMerchants)) {
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategorySoftware)) {
				// SOFTWARE and VIDEOGAMES both hand format and platform to StoreValueFromResponse.
				// edition reads Edition, as BOOKS does.
				this.ConnectionSettings.QT("edition", this.Response.GetValue(itemPrefix + "ItemAttributes/Edition", null));
				this.Response.StoreValueFromResponse("format", itemPrefix + "ItemAttributes/Format", null);
				this.ConnectionSettings.QT("isautographed", this.Response.GetValue(itemPrefix + "ItemAttributes/IsAutographed", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				// platform reads ItemAttributes/Platform, a path that can match several Platform
				// elements for one item.
				this.Response.StoreValueFromResponse("platform", itemPrefix + "ItemAttributes/Platform", null);
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategorySportingGoods)) {
				// SPORTINGGOODS reads APPAREL's clothingsize and dept together with batteriesincl
				// and color.
				this.ConnectionSettings.QT("batteriesincl", this.Response.GetValue(itemPrefix + "ItemAttributes/BatteriesIncluded", null));
				this.ConnectionSettings.QT("clothingsize", this.Response.GetValue(itemPrefix + "ItemAttributes/ClothingSize", null));
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("dept", this.Response.GetValue(itemPrefix + "ItemAttributes/Department", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryTools)) {
				// TOOLS reads batteriesincl, both flags and the per-item numitems, then the common
				// fields.
				this.ConnectionSettings.QT("batteriesincl", this.Response.GetValue(itemPrefix + "ItemAttributes/BatteriesIncluded", null));
				this.ConnectionSettings.QT("isautographed", this.Response.GetValue(itemPrefix + "ItemAttributes/IsAutographed", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("numitems", this.Response.GetValue(itemPrefix + "ItemAttributes/NumberOfItems", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryToys)) {
				// TOYS reads three age value/units pairs: amzmaxage from its own age element, and
				// maxage and minage from ManufacturerMaximumAge and ManufacturerMinimumAge. That
				// is six reads before the common fields.
				this.ConnectionSettings.QT("amzmaxage", this.Response.GetValue(itemPrefix + "ItemAttributes/AmazonMaximumAge", null));
				this.ConnectionSettings.QT("amzmaxageunits", this.Response.GetValue(itemPrefix + "ItemAttributes/AmazonMaximumAge", "Units"));
				this.ConnectionSettings.QT("batteriesincl", this.Response.GetValue(itemPrefix + "ItemAttributes/BatteriesIncluded", null));
				this.ConnectionSettings.QT("isautographed", this.Response.GetValue(itemPrefix + "ItemAttributes/IsAutographed", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("maxage", this.Response.GetValue(itemPrefix + "ItemAttributes/ManufacturerMaximumAge", null));
				this.ConnectionSettings.QT("maxageunits", this.Response.GetValue(itemPrefix + "ItemAttributes/ManufacturerMaximumAge", "Units"));
				this.ConnectionSettings.QT("minage", this.Response.GetValue(itemPrefix + "ItemAttributes/ManufacturerMinimumAge", null));
				this.ConnectionSettings.QT("minageunits", this.Response.GetValue(itemPrefix + "ItemAttributes/ManufacturerMinimumAge", "Units"));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryUnboxVideo)) {
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryVhs)) {
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryVideo)) {
				// Like DVD, VIDEO stores actor, format, producer, writer, director and the
				// language pair, but it has no cinematographer read.
				this.Response.StoreValueFromResponse("actor", itemPrefix + "ItemAttributes/Actor", null);
				this.ConnectionSettings.QT("aspectratio", this.Response.GetValue(itemPrefix + "ItemAttributes/AspectRatio", null));
				// audrating and rating both read AudienceRating, so one value goes out under two
				// names. region is again read twice from RegionCode. picformat reads
				// PictureFormat, found only in this branch.
				this.ConnectionSettings.QT("audrating", this.Response.GetValue(itemPrefix + "ItemAttributes/AudienceRating", null));
				this.Response.StoreValueFromResponse("format", itemPrefix + "ItemAttributes/Format", null);
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.Response.StoreValueFromResponse("producer", itemPrefix + "ItemAttributes/Creator[@Role='Producer']", null);
				this.Response.StoreValueFromResponse("writer", itemPrefix + "ItemAttributes/Creator[@Role='Writer']", null);
				this.ConnectionSettings.QT("rating", this.Response.GetValue(itemPrefix + "ItemAttributes/AudienceRating", null));
				this.ConnectionSettings.QT("region", this.Response.GetValue(itemPrefix + "ItemAttributes/RegionCode", null));
				this.Response.StoreValueFromResponse("director", itemPrefix + "ItemAttributes/Director", null);
				this.ConnectionSettings.QT("picformat", this.Response.GetValue(itemPrefix + "ItemAttributes/PictureFormat", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("region", this.Response.GetValue(itemPrefix + "ItemAttributes/RegionCode", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("theatrereleasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/TheatricalReleaseDate", null));
				this.ConnectionSettings.QT("runtime", this.Response.GetValue(itemPrefix + "ItemAttributes/RunningTime", null));
				this.ConnectionSettings.QT("runtimeunits", this.Response.GetValue(itemPrefix + "ItemAttributes/RunningTime", "Units"));
				this.Response.StoreValueFromResponse("langname", itemPrefix + "ItemAttributes/Languages/Language/Name", null);
				this.Response.StoreValueFromResponse("langtype", itemPrefix + "ItemAttributes/Languages/Language/Type", null);
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryVideoGames)) {
				// VIDEOGAMES stores format and platform as SOFTWARE does, and adds disclaimer from
				// LegalDisclaimer.
				this.Response.StoreValueFromResponse("format", itemPrefix + "ItemAttributes/Format", null);
				this.ConnectionSettings.QT("isautographed", this.Response.GetValue(itemPrefix + "ItemAttributes/IsAutographed", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("disclaimer", this.Response.GetValue(itemPrefix + "ItemAttributes/LegalDisclaimer", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.Response.StoreValueFromResponse("platform", itemPrefix + "ItemAttributes/Platform", null);
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryWatches)) {
				// WATCHES is the largest branch, with 22 reads. It has three value/units pairs
				// (CaseDiameter, CaseThickness and WaterResistanceDepth) and one Creator role,
				// Designer.
				this.ConnectionSettings.QT("bandmaterial", this.Response.GetValue(itemPrefix + "ItemAttributes/BandMaterial", null));
				this.ConnectionSettings.QT("bezelmaterial", this.Response.GetValue(itemPrefix + "ItemAttributes/BezelMaterial", null));
				this.ConnectionSettings.QT("caltype", this.Response.GetValue(itemPrefix + "ItemAttributes/CalendarType", null));
				this.ConnectionSettings.QT("casediameter", this.Response.GetValue(itemPrefix + "ItemAttributes/CaseDiameter", null));
				this.ConnectionSettings.QT("casediameterunits", this.Response.GetValue(itemPrefix + "ItemAttributes/CaseDiameter", "Units"));
				this.ConnectionSettings.QT("casethickness", this.Response.GetValue(itemPrefix + "ItemAttributes/CaseThickness", null));
				this.ConnectionSettings.QT("casethicknessunits", this.Response.GetValue(itemPrefix + "ItemAttributes/CaseThickness", "Units"));
				this.ConnectionSettings.QT("clasptype", this.Response.GetValue(itemPrefix + "ItemAttributes/ClaspType", null));
				// designer uses the Role predicate like DVD's creators and is stored through
				// StoreValueFromResponse, not passed through QT.
				this.Response.StoreValueFromResponse("designer", itemPrefix + "ItemAttributes/Creator[@Role='Designer']", null);
				this.ConnectionSettings.QT("dialcolor", this.Response.GetValue(itemPrefix + "ItemAttributes/DialColor", null));
				this.ConnectionSettings.QT("dialwindowmaterial", this.Response.GetValue(itemPrefix + "ItemAttributes/DialWindowMaterial", null));
				this.ConnectionSettings.QT("isautographed", this.Response.GetValue(itemPrefix + "ItemAttributes/IsAutographed", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
				this.ConnectionSettings.QT("movementtype", this.Response.GetValue(itemPrefix + "ItemAttributes/WatchMovementType", null));
				this.ConnectionSettings.QT("resistancedepth", this.Response.GetValue(itemPrefix + "ItemAttributes/WaterResistanceDepth", null));
				this.ConnectionSettings.QT("resistancedepthunits", this.Response.GetValue(itemPrefix + "ItemAttributes/WaterResistanceDepth", "Units"));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryWireless)) {
				// WIRELESS reads color plus the six fields shared with PHOTO and the branches like
				// it.
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
			}
			else if (StringHelper.EqualsIgnoreCase(this.CurrentCategory, CategoryWirelessAccessories)) {
				// WIRELESSACCESSORIES is the last entry in CategoryList, so under ALL its reads
				// are the last for the item. Any name it shares with an earlier branch, such as
				// label or warranty, is passed last by this branch.
				this.ConnectionSettings.QT("batteriesincl", this.Response.GetValue(itemPrefix + "ItemAttributes/BatteriesIncluded", null));
				this.ConnectionSettings.QT("color", this.Response.GetValue(itemPrefix + "ItemAttributes/Color", null));
				this.ConnectionSettings.QT("disclaimer", this.Response.GetValue(itemPrefix + "ItemAttributes/LegalDisclaimer", null));
				this.ConnectionSettings.QT("isautographed", this.Response.GetValue(itemPrefix + "ItemAttributes/IsAutographed", null));
				this.ConnectionSettings.QT("ismemorabilia", this.Response.GetValue(itemPrefix + "ItemAttributes/IsMemorabilia", null));
				this.ConnectionSettings.QT("label", this.Response.GetValue(itemPrefix + "ItemAttributes/Label", null));
				this.ConnectionSettings.QT("manufacturer", this.Response.GetValue(itemPrefix + "ItemAttributes/Manufacturer", null));
				this.ConnectionSettings.QT("model", this.Response.GetValue(itemPrefix + "ItemAttributes/Model", null));
				this.ConnectionSettings.QT("publisher", this.Response.GetValue(itemPrefix + "ItemAttributes/Publisher", null));
				this.ConnectionSettings.QT("releasedate", this.Response.GetValue(itemPrefix + "ItemAttributes/ReleaseDate", null));
				this.ConnectionSettings.QT("studio", this.Response.GetValue(itemPrefix + "ItemAttributes/Studio", null));
				this.ConnectionSettings.QT("warranty", this.Response.GetValue(itemPrefix + "ItemAttributes/Warranty", null));
			}
		}
	}
}
