/*
 * Runs a saw-like hazard that plays its engine sound at start and enables the Animation on each
 * direct child. On collision with objects tagged koncatina or ud, it flings them away, shakes the
 * camera, fires the spray particles at the contact point and starts two hit sounds. FixedUpdate
 * stops those sounds once 1.2 seconds pass without a new hit. Hits on koncatina also zero their
 * napatie_skript zivot, and a hit on torso marks the ragdoll's move_controller_script as mrtvy.
 */
using UnityEngine;

public class motorovka2_skript : MonoBehaviour
{
    Transform striekacka;
    PlaySound ps;
    float cas_zaciatku_hrania;
    bool zvuk_spusteny = false;

    void Start()
    {
        striekacka = transform.Find("podmotorovka/striekacka");
        ps = transform.Find("podmotorovka/gramec").GetComponent<PlaySound>();
        if (ps!=null)
        {
            ps.zahraj("motorovka01");
        }
        foreach (Transform child in transform)
        {
            if(child.GetComponent<Animation>()!=null)
            {
                child.GetComponent<Animation>().enabled = true;
            }
        }
    }


    void FixedUpdate()
    {
        // Every hit refreshes cas_zaciatku_hrania, so continuous contact keeps the sounds running
        // until 1.2 seconds after the last hit.
        if (Time.time > cas_zaciatku_hrania + 1.2f && zvuk_spusteny)
        {
            zvuk_spusteny = false;
            ps.zastav("pila_iskra");
            ps.zastav("striekanie01");
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {

            if (contact.otherCollider.tag == "koncatina" || contact.otherCollider.tag == "ud")
            {
                Rigidbody contact_body = contact.otherCollider.GetComponent<Rigidbody>();
                // Direction from the saw to the body in x and y; e.g. a body at (3,4) and the saw
                // at the origin give (0.6,0.8), so the body gets a velocity of (12,16,0).
                Vector2 line_pos_t = (contact_body.position - transform.position).normalized;
                contact_body.velocity = line_pos_t * 20;
                Camera.main.GetComponent<Awesome2DCamera>().shakeDuration = 0.5f;
                Camera.main.GetComponent<Awesome2DCamera>().shakeAmount = 0.08f;
                striekacka.position = contact.point;
                striekacka.rotation = Quaternion.LookRotation(line_pos_t);
                striekacka.GetComponent<ParticleSystem>().Play();
                // The flag keeps repeated hits from restarting sounds that are already playing.
                if (!zvuk_spusteny)
                {
                    ps.zahraj("pila_iskra");
                    ps.zahraj("striekanie01");
                }
                cas_zaciatku_hrania = Time.time;
                zvuk_spusteny = true;
            }

            if (contact.otherCollider.tag == "koncatina")
            {

                if (contact.otherCollider.GetComponent<napatie_skript>()!=null)
                {
                    contact.otherCollider.GetComponent<napatie_skript>().zivot = 0;
                }

                if(contact.otherCollider.name=="torso")
                {
                    GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>().mrtvy = true;
                }
            }
        }
    }
}
