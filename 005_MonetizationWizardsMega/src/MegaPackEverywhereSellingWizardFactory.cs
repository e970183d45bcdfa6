/*
 * Builds a new mega-pack "everywhere" selling wizard for each purchase form source by combining
 * injected services with objects chosen per call. CreateInstance first records the source on the
 * offerwall tunnel map. It then picks the design, text providers and sale product according to the
 * Dravoto2025Offers experiment flag. Next it builds a default discount Offer from the subscription
 * price provider and wraps view-model factory, UI service and state machine around it. The same
 * tunnel map instance is handed to both the view-model factory and the wizard, so every wizard
 * built here works against that shared object.
 */
using System.Collections.Generic;
using System.Linq;
using Analytics;
using Common;
using Common.Experiments.Tools;
using Common.DravotoDialogs;
using Common.Features;
using Common.Interfaces;
using Common.Models;
using Common.Services;
using Common.Tools;
using Common.Tools.License;
using Monetization.Packs;
using Monetization.Packs.Mega;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using Monetization.Resources;
using Monetization.Services;
using Monetization.Services.AnalyticsSenders;
using Monetization.Services.DesignProviders;
using Monetization.Services.KeyAutoActivation;
using Monetization.Services.ReactivateKey;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;
using Monetization.Services.WebOffer;
using SplitTesting;

namespace Monetization.Wizards.Mega;

public class MegaPackEverywhereSellingWizardFactory : IMegaPackSellingWizardFactory
{
	private readonly IPack _megaPack;

	private readonly INavigator _navigator;

	private readonly ISubscriptionPricesProvider _subscriptionPricesProvider;

	private readonly IOfferCurrencyProvider _offerCurrencyProvider;

	private readonly IKeyValidationTextProvider _keyValidationTextProvider;

	private readonly ILicenseChecker _megaPackLicenseChecker;

	private readonly INotifyDialogShower _dialogShower;

	private readonly IExecutor _asyncExecutor;

	private readonly IKeyActivationStatisticsSender _keyActivationStatisticsSender;

	private readonly IAnalytics _analytics;

	/// <summary>
	/// The three payment systems share one interface, so which gateway each field holds depends
	/// only on constructor argument order.
	/// </summary>
	private readonly IPaymentSystem _payPalPaymentSystem;

	private readonly IPaymentSystem _fastSpringPaymentSystem;

	private readonly IPaymentSystem _paddlePaymentSystem;

	private readonly IReactivateKeyService _reactivateKeyService;

	private readonly IBusinessFeature _giraffeDisplayCondition;

	private readonly IPackOffersFactory _packOffersFactory;

	private readonly IOfferAnalyticsSender _offerAnalyticsSender;

	private readonly IExtendablePaymentParametersBuilder _paymentsParametersBuilder;

	private readonly IDiscountOfferAnalyticsSender _discountOfferAnalyticsSender;

	private readonly IAutoActivationService _autoActivationService;

	private readonly ApplicationSettings _applicationSettings;

	private readonly IPaymentSessionIdProvider _paymentSessionIdProvider;

	private readonly INotifier _succeededPurchaseObserver;

	/// <summary>
	/// This is state shared across calls: CreateInstance sets its source and then passes the same
	/// instance on, so a later call replaces the source seen through it.
	/// </summary>
	private readonly IOfferwallTunnelMap _offerwallTunnelMap;

	private readonly IWebOfferService _webOfferService;

	private readonly IOfferFeatureProvider _offerFeatureProvider;

	/// <summary>
	/// Only stores dependencies and does no checks. Callers must keep the order of the three
	/// IPaymentSystem parameters, because swapping them compiles fine but routes purchases to the
	/// wrong field.
	/// </summary>
	public MegaPackEverywhereSellingWizardFactory(IPack megaPack, INavigator navigator, ISubscriptionPricesProvider subscriptionPricesProvider, IOfferCurrencyProvider offerCurrencyProvider, IKeyValidationTextProvider keyValidationTextProvider, ILicenseChecker megaPackLicenseChecker, INotifyDialogShower dialogShower, IExecutor asyncExecutor, IKeyActivationStatisticsSender keyActivationStatisticsSender, IAnalytics analytics, IPaymentSystem payPalPaymentSystem, IPaymentSystem fastSpringPaymentSystem, IPaymentSystem paddlePaymentSystem, IReactivateKeyService reactivateKeyService, IBusinessFeature giraffeDisplayCondition, IPackOffersFactory packOffersFactory, IOfferAnalyticsSender offerAnalyticsSender, IExtendablePaymentParametersBuilder paymentsParametersBuilder, IDiscountOfferAnalyticsSender discountOfferAnalyticsSender, IAutoActivationService autoActivationService, ApplicationSettings applicationSettings, IPaymentSessionIdProvider paymentSessionIdProvider, INotifier succeededPurchaseObserver, IOfferwallTunnelMap offerwallTunnelMap, IWebOfferService webOfferService, IOfferFeatureProvider offerFeatureProvider)
	{
		_megaPack = megaPack;
		_navigator = navigator;
		_subscriptionPricesProvider = subscriptionPricesProvider;
		_offerCurrencyProvider = offerCurrencyProvider;
		_keyValidationTextProvider = keyValidationTextProvider;
		_megaPackLicenseChecker = megaPackLicenseChecker;
		_dialogShower = dialogShower;
		_asyncExecutor = asyncExecutor;
		_keyActivationStatisticsSender = keyActivationStatisticsSender;
		_analytics = analytics;
		_payPalPaymentSystem = payPalPaymentSystem;
		_fastSpringPaymentSystem = fastSpringPaymentSystem;
		_paddlePaymentSystem = paddlePaymentSystem;
		_reactivateKeyService = reactivateKeyService;
		_giraffeDisplayCondition = giraffeDisplayCondition;
		_packOffersFactory = packOffersFactory;
		_offerAnalyticsSender = offerAnalyticsSender;
		_paymentsParametersBuilder = paymentsParametersBuilder;
		_discountOfferAnalyticsSender = discountOfferAnalyticsSender;
		_autoActivationService = autoActivationService;
		_applicationSettings = applicationSettings;
		_paymentSessionIdProvider = paymentSessionIdProvider;
		_succeededPurchaseObserver = succeededPurchaseObserver;
		_offerwallTunnelMap = offerwallTunnelMap;
		_webOfferService = webOfferService;
		_offerFeatureProvider = offerFeatureProvider;
	}

	public IMegaPackSellingWizard CreateInstance(MegaPackPurchaseFormSource purchaseFormSource)
	{
		// Runs before anything else so that the map already holds this call's source when the
		// view-model factory and wizard receive it below.
		_offerwallTunnelMap.SetSource(purchaseFormSource);
		IOfferDesignProvider designProviderBySource = GetDesignProviderBySource();
		Currency offerCurrency = _offerCurrencyProvider.GetCurrency();
		// Offers come from the subscription price provider. The Dravoto branch of
		// GetFormsTextProvider searches this list, so it is built before the text providers.
		IEnumerable<IOffer> offers = _packOffersFactory.GetMegaPackEverywhereOffers(_subscriptionPricesProvider);
		// A direct cast, so it throws InvalidCastException if the injected price provider does not
		// also implement IDiscountPriceProvider.
		IDiscountPriceProvider discountPriceProvider = (IDiscountPriceProvider)_subscriptionPricesProvider;
		Products megaPackSale = GetMegaPackSale();
		// The default offer pairs the discount price with the flag-dependent sale product, fixed
		// to PackType.Mega and OfferType.Demo. It backs the discount view model and may also
		// become the wizard's entry offer.
		Offer defaultOffer = new Offer(discountPriceProvider.GetDiscountPrice(), megaPackSale, PackType.Mega, OfferType.Demo, offerCurrency);
		// The chosen product name only reaches the text provider when Dravoto2025Offers is off,
		// because the Dravoto variant below takes no name.
		string productName = Tests.ImprovedOffers.IsEnabled ? Resources.Monetization.DealOfTheDayWS608 : Resources.Monetization.CarambaForMegaPackEverywhere;
		IPackFormsTextProvider formsTextProvider = GetFormsTextProvider(offers, offerCurrency);
		// Both variants get the same discount, discount price and currency sign. With the flag on,
		// the wizard therefore uses the Dravoto text provider together with the Dravoto forms and
		// design providers.
		IDiscountOfferTextProvider textProvider = !Tests.Dravoto2025Offers.IsEnabled ? new GiraffeOfferTextProvider(productName, discountPriceProvider.GetDiscount(), discountPriceProvider.GetDiscountPrice(), offerCurrency.ToCurrencySign()) : new GiraffeOfferTextProviderDravoto2025(discountPriceProvider.GetDiscount(), discountPriceProvider.GetDiscountPrice(), offerCurrency.ToCurrencySign());
		PackSaleUiService packSaleUiService = new PackSaleUiService(new PackViewModelsFactory(_keyValidationTextProvider, formsTextProvider, designProviderBySource, new DiscountOfferViewModelFactory(defaultOffer, textProvider, formsTextProvider), offers, _analytics, _offerFeatureProvider, _offerwallTunnelMap, false), _navigator, _dialogShower);
		// Each wizard gets its own state machine, starting in Initial, while the services passed
		// in are the factory's shared instances.
		MegaPackEverywhereSellingWizard megaPackEverywhereSellingWizard = new MegaPackEverywhereSellingWizard(_megaPack, _megaPackLicenseChecker, new MegaPackEverywhereStateMachine(_asyncExecutor, MegaPackEverywhereSellingState.Initial), packSaleUiService, _webOfferService, _keyActivationStatisticsSender, _analytics, _payPalPaymentSystem, _fastSpringPaymentSystem, _paddlePaymentSystem, _reactivateKeyService, _giraffeDisplayCondition, _offerAnalyticsSender, _paymentsParametersBuilder, purchaseFormSource, _discountOfferAnalyticsSender, _autoActivationService, _applicationSettings, _paymentSessionIdProvider, _succeededPurchaseObserver, _offerwallTunnelMap);
		// Only this combination skips the normal flow. For example, with the flag on but source
		// MegaPackEverywhere, EntryPoint keeps its default.
		if (Tests.Dravoto2025Offers.IsEnabled && purchaseFormSource == MegaPackPurchaseFormSource.MegaPackEverywhere2025)
		{
			megaPackEverywhereSellingWizard.EntryPoint = MegaPackEverywhereSellingWizard.StartFrom.DiscountCheckout;
			megaPackEverywhereSellingWizard.EntryPointOffer = defaultOffer;
		}
		return megaPackEverywhereSellingWizard;
	}

	private IPackFormsTextProvider GetFormsTextProvider(IEnumerable<IOffer> offers, Currency currency)
	{
		if (Tests.Dravoto2025Offers.IsEnabled)
		{
			// First throws InvalidOperationException when no offer has product
			// MegaPackEverywhere2025. The flag being on therefore assumes the offers factory
			// included that product.
			return new Dravoto2025FormsTextProvider(offers.First(o => o.Product == Products.MegaPackEverywhere2025).TotalPrice, currency.ToCurrencySign());
		}
		return new MegaPackEverywhereTrialFormsTextProvider();
	}

	/// <summary>
	/// Picks the product for the default offer. The sale variant is used only while
	/// Dravoto2025Offers is on, in line with the other flag-driven choices.
	/// </summary>
	private static Products GetMegaPackSale()
	{
		if (!Tests.Dravoto2025Offers.IsEnabled)
		{
			return Products.MegaPackEverywhere;
		}
		return Products.MegaPackEverywhere2025Sale;
	}

	/// <summary>
	/// The name mentions the source, but the choice depends only on the Dravoto2025Offers flag, and
	/// a new provider is created on each call.
	/// </summary>
	private IOfferDesignProvider GetDesignProviderBySource()
	{
		if (!Tests.Dravoto2025Offers.IsEnabled)
		{
			return new MegaPackEverywhereOfferDesignProvider();
		}
		return new MegaPackDravoto2025OfferDesignProvider();
	}
}
