/*
 * Plays an engine sound and enables child animations at start. On collision it flings limbs or ud
 * objects away, with camera shake, spray particles and hit sounds that FixedUpdate stops 1.2
 * seconds after the last hit. Limb hits zero napatie_skript zivot, and a torso hit sets the
 * rider's flip_controller_skript mrtvy. While the rider is alive, wheel and frame parts on the
 * bike layer are also knocked away and flagged to detach.
 */
using UnityEngine;

public class motorovka_skript : MonoBehaviour
{
    Transform striekacka;
    PlaySound ps;
    float cas_zaciatku_hrania;
    bool zvuk_spusteny = false;
    flip_controller_skript mc;

    void Start()
    {
        striekacka = transform.Find("striekacka");
        ps = transform.Find("gramec").GetComponent<PlaySound>();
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
        // Cached so bike hits can check whether the rider is already dead.
        mc = GameObject.Find("panko/ragdoll_panko").GetComponent<flip_controller_skript>();
    }


    void FixedUpdate()
    {
        // Each limb hit resets cas_zaciatku_hrania, so the sounds stop only after 1.2 seconds with
        // no new limb hit.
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
                // Vector2 keeps only x and y, so the fling at speed 20 leaves the z velocity at
                // zero.
                Vector2 line_pos_t = (contact_body.position - transform.position).normalized;
                contact_body.velocity = line_pos_t * 20;
                Camera.main.GetComponent<Awesome2DCamera>().shakeDuration = 0.5f;
                Camera.main.GetComponent<Awesome2DCamera>().shakeAmount = 0.08f;
                striekacka.position = contact.point;
                striekacka.rotation = Quaternion.LookRotation(line_pos_t);
                striekacka.GetComponent<ParticleSystem>().Play();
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
                    GameObject.Find("ragdoll_panko").GetComponent<flip_controller_skript>().mrtvy = true;
                }
            }

            if (contact.otherCollider.gameObject.layer == LayerMask.NameToLayer("bike"))
            {
                // Matches any collider whose name contains koleso or kostra anywhere in it.
                if (contact.otherCollider.name.IndexOf("koleso") > -1 || contact.otherCollider.name.IndexOf("kostra") > -1)
                {
                    if (!mc.mrtvy)
                    {
                        // Points from the part to the saw. Multiplying by -20 below sends the part
                        // away at speed 20; e.g. a part directly left of the saw gets (-20,0,0).
                        Vector2 line_pos_t = (transform.position - contact.otherCollider.transform.position).normalized;
                        if (contact.otherCollider.GetComponent<napatie_bike>()!=null)
                        {
                            contact.otherCollider.GetComponent<napatie_bike>().odtrhni_koleso = true;
                        }

                        contact.otherCollider.GetComponent<Rigidbody>().velocity = line_pos_t * -20;
                    }

                    // The spark sound plays on every bike hit, whether the rider is dead or not,
                    // and a LeanTween call stops it 0.6 seconds later.
                    ps.zahraj("pila_iskra");
                    LeanTween.delayedCall(0.6f,()=> {
                        ps.zastav("pila_iskra");
                    });
                }
            }
        }
    }
}
