/*
 * Shows a popup that offers a purchase pack. It scales its holder in from zero, shows the store
 * price of in-app entry 9, and on close scales back to zero before popping itself from
 * NMenuManager. isAnimating blocks closing while a scale tween runs, and isShowing records whether
 * the popup is open.
 */
using UnityEngine;
using System.Collections;

public class MenuDaredevilPopup : IMenu
{
    public tk2dUIItem CloseButton;
    public tk2dUIItem BuyButton;
    public GameObject Holder;
    Vector3 startScale = new Vector3(1,1,1);
    bool isAnimating = false;
    bool isShowing = false;
    /// <summary>
    /// Index into AVAppConstants.InAppPurchases for this pack's price.
    /// </summary>
    private const int daredevilInAppPos = 9;
    public tk2dTextMesh PriceFront;
    public tk2dTextMesh PriceBack;

    //rewards
    public const int CoinReward = 100000;
    public const int GemReward = 70;

    public const int HelmetReward = 5;
    public const int RocketReward = 5;
    public const int HelicopterReward = 5;

    void Start()
    {
        CloseButton.OnClick += BackButtonOnClick;
        BuyButton.OnClick += BuyButtonOnClick;
    }

    public override void Show()
    {
        base.Show();

        ResetForAnimation();
        this.StartCoroutine(AnimatedShow());

        string price = AVAppConstants.InAppPurchases[daredevilInAppPos].Price;
        // An empty price leaves both labels with whatever text they already hold.
        if (!string.Empty.Equals(price))
        {
            PriceFront.text = price;
            // The back label copies the front one so both layers show the same text.
            PriceBack.text = PriceFront.text;
        }

        isShowing = true;

    }

    /// <summary>
    /// Closes through the normal back path, and only while the popup is open.
    /// </summary>
    void PopupHide()
    {
        if (isShowing)
        {
            BackButtonOnClick();
        }
    }

    IEnumerator AnimatedShow()
    {
        isAnimating = true;
        // Starts from zero scale even if Show already did so, so the 0.3 s tween always grows from
        // nothing.
        ResetForAnimation();
        TweenScale scaleTween = TweenScale.Begin(Holder, 0.3f, startScale);
        scaleTween.method = UITweener.Method.EaseInOut;
        yield return new WaitForSeconds(0.3f);
        isAnimating = false;
    }

    void ResetForAnimation()
    {
        Holder.transform.localScale = Vector3.zero;
    }

    public IEnumerator AnimatedHide(System.Action finishAction)
    {
        isAnimating = true;
        TweenScale scaleTween = TweenScale.Begin(Holder, 0.3f, Vector3.zero);
        scaleTween.method = UITweener.Method.EaseInOut;
        yield return new WaitForSeconds(0.3f);
        isAnimating = false;
        finishAction();
    }

    void BuyButtonOnClick()
    {
        GoogleAnalytics.Instance.LogEvent("Resource Pack", "Buy", string.Empty, 1);
    }

    void BackButtonOnClick()
    {
        // isShowing is cleared in the callback, after the shrink ends and before the menu is
        // popped.
        if (!isAnimating && IsPanelShowing())
        {
            this.StartCoroutine(AnimatedHide(() =>
            {
                isShowing = false;
                NMenuManager.Manager.PopMenu();
            }
            ));
        }
    }

    public override void OnBackButtonPressed()
    {
        BackButtonOnClick();
    }
}
