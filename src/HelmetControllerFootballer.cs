/*
 * Extends the helmet setup by also hiding an optional object, when one is assigned, once the
 * helmets are attached.
 */
using UnityEngine;

public class HelmetControllerFootballer : HelmetController
{
	public GameObject OptionalItemToDisable;
	
	public override void Setup(GameObject Helmet, GameObject MagnetHelmet, Transform bmxBoy)
    {
		base.Setup(Helmet, MagnetHelmet, bmxBoy);
		
		if(OptionalItemToDisable != null)
			OptionalItemToDisable.SetActive(false);
	}
}
