/*
 * Loads a jetpack prefab from Resources, mounts it on a bone with a fixed offset and rotation, and
 * shows it while hiding the cape, or the reverse. Setup must run before Jump, because Jump plays
 * the two flame particle systems that Setup reads from the prefab's JetpackParticles component.
 */
using UnityEngine;

public class JetpackController : MonoBehaviour
{
    public Transform JetpackBone;
    public Material JetpackMat;
    ParticleSystem leftFlame;
    ParticleSystem rightFlame;
    public GameObject Cape;
    GameObject Jetpack;

    bool isActive = false;

    public void Setup(Transform bmxBoy)
    {
        GameObject newJetpack = (GameObject)Instantiate(Resources.Load("Powerups/Jetpack", typeof(GameObject)) as GameObject);
        // Logs the load failure, and the null check below then skips mounting, so no jetpack is
        // attached.
        if (newJetpack == null)
            Debug.LogError(" Issue loading GameObject from path: " + "Powerups/Jetpack");

        Jetpack = newJetpack;

        if (Jetpack != null)
        {
            JetpackParticles particles = Jetpack.GetComponent<JetpackParticles>();
            leftFlame = particles.LeftFlame;
            rightFlame = particles.RightFlame;
            Jetpack.transform.parent = JetpackBone;
            Jetpack.transform.localPosition = new Vector3(-0.008f, 0.138f, -0.045f);
            Jetpack.transform.localRotation = Quaternion.Euler(new Vector3(0, 260, 0));
            Jetpack.SetActive(false);
        }
    }

    public void ShowJetpack()
    {
        if (!isActive)
        {
            isActive = true;
            if (Cape != null)
            {
                Cape.SetActive(false);
            }
            if (Jetpack != null)
            {
                Jetpack.SetActive(true);
            }
        }
    }

    public void Jump()
    {
        leftFlame.Play();
        rightFlame.Play();
    }

    public void HideJetpack()
    {
        isActive = false;
        if (Cape != null)
        {
            Cape.SetActive(true);
        }
        if (Jetpack != null)
        {
            Jetpack.SetActive(false);
        }
    }

    public void Cleanup()
    {
        // Only drops the reference without destroying the object, and later show and hide calls
        // then skip the jetpack.
        Jetpack = null;
    }

    public bool IsActive()
    {
        return isActive;
    }

}
