/*
 * Lets the user resize the selected rectangle obdlznik by dragging this handle. Mouse down records
 * the start point and scale, and moves every mys_detektor under obdlznik2 into a temporary skalar
 * object. Each drag frame scales obdlznik by how far the pointer has moved along obdlznik's local
 * axes, and scales skalar to match. Mouse up moves the detectors back and destroys skalar. The
 * camera's drag_camera_skript is disabled during the gesture and re-enabled on release, and
 * handles under an object named menu skip the resizing.
 */
using UnityEngine;

public class scale_object_skript : MonoBehaviour
{
    private Vector3 screenPoint;
    float _lockedYPosition;
    private float pov_uhol;
    private Transform ikona_move;
    private Transform ikona_right;
    private Transform ikona_left;
    private Transform obdlznik2;
    private Transform obdlznik;
    private Transform edge_right;
    private Transform edge_left;
    private Vector3 start_point;
    private Vector3 end_point;
    private Vector3 start_scale;
    private GameObject skalar;
    private Vector3 start_ikona_left_position;
    private Vector3 start_ikona_right_position;
    private Vector3 old_pos_ikona_left;

    // Use this for initialization
    void Start()
    {
        ikona_move = GameObject.Find("ikony").transform.Find("ikona_move");
        ikona_right = ikona_move.Find("ikona_right").transform;
        ikona_left = ikona_move.Find("ikona_left").transform;
        obdlznik2 = GameObject.Find("obdlznik2").transform;
        obdlznik = GameObject.Find("obdlznik").transform;
        edge_right = obdlznik.Find("edge_right");
        edge_left = obdlznik.Find("edge_left");
    }

    void OnMouseDown()
    {
        Camera.main.GetComponent<drag_camera_skript>().enabled = false;

        if (transform.parent.parent.parent && transform.parent.parent.parent.name == "menu") return;
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = true;
        Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled = false;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 coord_mys = Camera.main.ScreenToWorldPoint(curScreenPoint);
        start_point = coord_mys;
        start_scale = obdlznik.localScale;


        skalar = new GameObject();
        skalar.transform.parent = obdlznik2;
        skalar.name = "skalar";
        skalar.transform.localPosition = Vector3.zero;
        skalar.transform.rotation = obdlznik2.transform.rotation;

        // With exactly four children, skalar takes the rotation of the first mys_detektor found,
        // so its scale axes follow that detector.
        if (obdlznik2.childCount == 4)
        {
            skalar.transform.rotation = obdlznik2.GetComponentsInChildren<mys_detektor>(true)[0].transform.rotation;
            print("nastavujem rotaciu podla jedineho objektu");
        }
        // The true argument includes inactive detectors, and reparenting keeps each one's world
        // placement, so nothing moves yet.
        mys_detektor[] detektory = obdlznik2.GetComponentsInChildren<mys_detektor>(true);
        foreach (mys_detektor det in detektory)
        {
            det.transform.parent = skalar.transform;
            print("presuvam do skalar..............");
        }

        start_ikona_left_position = ikona_left.position;
        start_ikona_right_position = ikona_right.position;
    }

    public void OnMouseDrag()
    {
        if (transform.parent.parent.parent && transform.parent.parent.parent.name == "menu") return;
        Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled = false;


        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 coord_mys = Camera.main.ScreenToWorldPoint(curScreenPoint);
        end_point = coord_mys;

        float scale_rate_x_t = 1;
        float scale_rate_y_t = 1;
        bool obrat_o_90 = false;
        int zaokruhlene_otocenie = Mathf.RoundToInt(Mathf.Abs(obdlznik.rotation.eulerAngles.z));
        if (zaokruhlene_otocenie == 90 || zaokruhlene_otocenie == 270) obrat_o_90 = true;






        // Each ratio compares the current and start pointer positions in obdlznik's local frame;
        // e.g. a start local x of 2 and a current local x of 3 give 1.5, turning a start width of
        // 4 into 6.
        scale_rate_x_t = obdlznik.InverseTransformPoint(end_point).x / obdlznik.InverseTransformPoint(start_point).x;
        scale_rate_y_t = obdlznik.InverseTransformPoint(end_point).y / obdlznik.InverseTransformPoint(start_point).y;


        float scale_min = 0.01f;
        // The move icon is hidden only when both axes would fall below 0.03; if either axis is
        // larger, it stays shown.
        if (start_scale.x * scale_rate_x_t < scale_min * 3f && start_scale.y * scale_rate_y_t < scale_min * 3f) //znazornuj iba ak je objekt vacsi ako urcita velkost
        {
            ikona_move.GetComponent<SpriteRenderer>().enabled = false;
        }
        else
        {
            ikona_move.GetComponent<SpriteRenderer>().enabled = true;
        }

        // Clamps each axis to a minimum size of 0.01, which also catches ratios that go negative
        // when the pointer crosses the center; e.g. start width 2 and ratio -0.5 give -1, so the
        // ratio becomes 0.005 and the width 0.01.
        if (start_scale.x * scale_rate_x_t < scale_min) scale_rate_x_t = scale_min / start_scale.x;

        if (start_scale.y * scale_rate_y_t < scale_min) scale_rate_y_t = scale_min / start_scale.y;


        // With keep ratio set, the larger rate is used on both axes; e.g. 1.5 and 1.2 both become
        // 1.5, after which the second check never fires.
        if (drag_camera_skript.selected.GetComponent<vlastnosti_obj>().moj_keep_ratio)
        {
            if (scale_rate_x_t > scale_rate_y_t) scale_rate_y_t = scale_rate_x_t;
            if (scale_rate_y_t > scale_rate_x_t) scale_rate_x_t = scale_rate_y_t;
        }
        obdlznik.localScale = new Vector3(start_scale.x * scale_rate_x_t, start_scale.y * scale_rate_y_t, start_scale.z);
        // skalar gets the same rates divided by 100, with z working out to 1, so the detectors
        // under it scale along with the rectangle.
        skalar.transform.localScale = new Vector3(scale_rate_x_t, scale_rate_y_t, 100f) / 100;
    }


    void OnMouseUp()
    {
        if (transform.parent.parent.parent && transform.parent.parent.parent.name == "menu") return;
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
        // Detectors must leave skalar before it is destroyed, since destroying a GameObject also
        // destroys its children; they keep their world scale, so the resize stays.
        mys_detektor[] detektory = skalar.GetComponentsInChildren<mys_detektor>(true);
        foreach (mys_detektor det in detektory)
        {
            det.transform.parent = obdlznik2.transform;
            print("presuvam naspat do obdlznik2.............");
        }
        Destroy(skalar);
        Camera.main.GetComponent<drag_camera_skript>().enabled = true;
        Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
    }
}
