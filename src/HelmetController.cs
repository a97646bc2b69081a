/*
 * Attaches a helmet and a magnet helmet to a bone and toggles them, together with hat hair, as
 * timed powerups. ShowHelmet spends one helmet from stock and starts a 30-second timer in
 * GameData, and UpdateHelmet counts it down and hides the helmet when it runs out. The hair
 * returns on HideHelmet only if the magnet helmet is not worn. Setup must run first, since it
 * stores the helmet objects and sets GameData.CanUseHelmet.
 */
using UnityEngine;

public class HelmetController : MonoBehaviour
{
    public Transform HelmetBone;
    public GameObject HatHair;
    GameObject Helmet;
    GameObject MagnetHelmet;

    bool isActive;
    bool isMagnetActive;

    public virtual void Setup(GameObject Helmet, GameObject MagnetHelmet, Transform bmxBoy)
    {
        GameData.CanUseHelmet = true;

        this.Helmet = Helmet;

        this.MagnetHelmet = MagnetHelmet;

        Helmet.transform.parent = HelmetBone;
        Helmet.transform.localPosition = Vector3.zero;

        MagnetHelmet.transform.parent = HelmetBone;
        MagnetHelmet.transform.localPosition = Vector3.zero;

        this.Helmet.SetActive(false);
        this.MagnetHelmet.SetActive(false);
    }
    public void ShowHelmetForMegaRamp()
    {
        // Unlike ShowHelmet, this grants the timer without spending stock and refreshes it to 30
        // seconds even while active, while mission progress and sound are added only on first
        // activation.
        GameData.HelmetTimeRemaining = 30;
        NMenuManager.Manager.GetMenuPlay().ActivatePowerup(PowerUpType.Helmet, GameData.HelmetTimeRemaining);
        if (!isActive)
        {
            Mission.AddProgressToMissions(MissionType.UseHelmet, 1);
            isActive = true;
            if (HatHair != null)
            {
            }
            if (Helmet != null)
            {
            }
            GameAudioController.PlayHelmetEquip();
        }
    }

    public bool ShowHelmet()
    {
        if (GameData.HelmetQuantity > 0 && !isActive && GameData.CanUseHelmet)
        {
            GameData.HelmetQuantity--;
            GameData.HelmetTimeRemaining = 30;
            NMenuManager.Manager.GetMenuPlay().ActivatePowerup(PowerUpType.Helmet, GameData.HelmetTimeRemaining);
            Mission.AddProgressToMissions(MissionType.UseHelmet, 1);
            isActive = true;
            if (HatHair != null)
            {
                HatHair.SetActive(false);
            }
            if (Helmet != null)
            {
                Helmet.SetActive(true);

            }
            GameAudioController.PlayHelmetEquip();
            return true;
        }
        else if (GameData.HelmetQuantity <= 0 && !isActive && GameData.CanUseHelmet)
        {
            NMenuManager.Manager.GetMenuPlay().ActivatePowerup(PowerUpType.Helmet, GameData.HelmetTimeRemaining);
            NMenuManager.Manager.GetMenuPlay().DeactivatePowerup(PowerUpType.Helmet);
        }

        return false;
    }
    public void ShowMagnetHelmet()
    {
        isMagnetActive = true;
        if (MagnetHelmet != null)
        {
            MagnetHelmet.SetActive(true);
            MagnetHelmet.transform.localRotation = Quaternion.Euler(-90, 180, 0);
        }
        if (HatHair != null)
        {
            HatHair.SetActive(false);
        }

    }
    public void HideMagnetHelmet()
    {
        isMagnetActive = false;
        if (MagnetHelmet != null)
        {
            MagnetHelmet.SetActive(false);
        }
        if (HatHair != null)
        {
            HatHair.SetActive(true);
        }
    }

    public bool UpdateHelmet(float dT)
    {
        if (GameData.HelmetTimeRemaining > 0)
        {
            // Example: with 0.5 seconds left and dT 0.6, the timer drops to -0.1, the helmet is
            // hidden and true is returned once. Later calls return false because the timer is no
            // longer positive.
            GameData.HelmetTimeRemaining -= dT;
            if (GameData.HelmetTimeRemaining <= 0)
            {
                HideHelmet();
                return true;
            }
        }
        return false;
    }

    public void HideHelmet()
    {
        NMenuManager.Manager.GetMenuPlay().DeactivatePowerup(PowerUpType.Helmet);

        isActive = false;
        // Keeps the hair hidden while the magnet helmet is still worn.
        if (HatHair != null && !isMagnetActive)
        {
            HatHair.SetActive(true);
        }
        if (Helmet != null)
        {
            Helmet.SetActive(false);
        }
    }

    public bool IsActive()
    {
        return isActive;
    }
    public bool IsMagnetActive()
    {
        return isMagnetActive;
    }
}
