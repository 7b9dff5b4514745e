/*
 * Gives a UI element hover and click feedback: sounds through the PlaySound on Canvas/gramec, an
 * optional tint of its Image and an optional scale-up. Start copies the settings from a sibling
 * moj_btn_vlastnosti if one exists. Without it both sounds stay on and color and scale never
 * change. Pointer enter applies the effects and notifies the camera's set_cursor. Exit restores
 * the recorded color and scale, and click plays its sound and restores them too.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class moj_btn_skript : EventTrigger 
{
    private bool zmen_farbu;
    private bool zmen_scale;
    private Color povodna_farba;
    private Vector3 povodna_scale;
    private Color nova_farba;
    private float nova_scale;
    private bool zvuk_over = true;
    private bool zvuk_click = true;
    PlaySound ps;
    set_cursor sc;

	void Start()
    {
        ps = GameObject.Find("Canvas/gramec").GetComponent<PlaySound>();
        sc = Camera.main.GetComponent<set_cursor>();
        
        // Settings are copied once here, so later edits to moj_btn_vlastnosti do not reach this
        // button.
        if(GetComponent<moj_btn_vlastnosti>()!=null)
        {
            zvuk_over =  GetComponent<moj_btn_vlastnosti>().zvuk_over;
            zvuk_click =    GetComponent<moj_btn_vlastnosti>().zvuk_click;
            zmen_farbu = GetComponent<moj_btn_vlastnosti>().zmen_farbu;
            zmen_scale = GetComponent<moj_btn_vlastnosti>().zmen_scale;
            // Base scale is recorded only when settings exist, and hover multiplies it; e.g. 1.2
            // turns (1,1,1) into (1.2,1.2,1.2).
            povodna_scale = transform.localScale;
            nova_farba = GetComponent<moj_btn_vlastnosti>().zmenena_farba;
            nova_scale = GetComponent<moj_btn_vlastnosti>().zmenena_scale;
            if(GetComponent<Image>()!=null)
            {
                povodna_farba = GetComponent<Image>().color;
            }
        }
	}

    public override void OnPointerEnter(PointerEventData data)
    {
        if(zvuk_over)
        {
            ps.zahraj_shot("button_over");
        }

        if(zmen_farbu)
        {
            GetComponent<Image>().color = nova_farba;
        }

        if(zmen_scale)
        {
            transform.localScale = nova_scale * povodna_scale;
        }

        sc.  OnMouseEnter() ;
    }    

    public override void OnPointerExit(PointerEventData data)
    {
        if(zmen_farbu)
        {
            GetComponent<Image>().color = povodna_farba;
        }
        if(zmen_scale)
        {
            transform.localScale = povodna_scale;
        }
        sc. OnMouseExit() ;
    }

    public override void OnPointerClick(PointerEventData data)
    {
        if(zvuk_click)
        {
            ps.zahraj_shot("button_click");
        }
        // Click also restores the base look, so the hover state does not stay after pressing.
        if(zmen_farbu)
        {
            GetComponent<Image>().color = povodna_farba;
        }
        if(zmen_scale)
        {
            transform.localScale = povodna_scale;
        }
    }


    
}
