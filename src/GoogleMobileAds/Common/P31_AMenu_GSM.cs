/*
 * Declares the client interfaces and value types behind a mobile ads API. They cover an internal
 * banner client with lifecycle calls and five ad events, a loader for custom native template ads,
 * and a client that reads a template's text and image assets by key. The file also defines in-app
 * purchase processor and result interfaces, enums for ad position, gender, native ad type and
 * purchase resolution, and a struct of native ad type flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        /// <summary>
        /// The view is made here from a unit id, size and position. LoadAd, ShowBannerView,
        /// HideBannerView and DestroyBannerView then act on that view.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }    
    
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        void LoadAd(AdRequest request);
    }
    
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        /// <summary>
        /// Assets are looked up by name. GetAvailableAssetNames lists the names that can be passed
        /// to GetText and GetImageByteArray.
        /// </summary>
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}

namespace GoogleMobileAds.Api
{
    public interface IDefaultInAppPurchaseProcessor
    {
        String AndroidPublicKey { get; }

        /// <summary>
        /// Receives the finished purchase, whose result object offers ProductId and FinishPurchase.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        
        bool IsValidPurchase(string sku);
    }
    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }    
    
    public interface IInAppPurchaseResult
    {
        String ProductId { get; }
        
        void FinishPurchase();
    }
    
    public interface ICustomInAppPurchase
    {
        String ProductId { get; }

        /// <summary>
        /// Records one of the PurchaseResolutionType outcomes for this purchase.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
    
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
    
    public enum NativeAdType
    {
        CustomTemplate
    }
    
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    };
}

namespace GoogleMobileAds.iOS
{
    public struct NativeAdTypes
    {
        /// <summary>
        /// Each flag selects one native ad kind; the struct holds plain fields and no logic.
        /// </summary>
        public bool CustomTemplateAd;   
        public bool AppInstallAd;       
        public bool ContentAd;          
    }
};
