/*
 * Logs collision and trigger contacts, makes Water-tagged objects it touches kinematic, and plays
 * an explosion effect and sound when Explode is called. The Manager object and its _GameManager
 * component are looked up lazily and cached.
 */
using System.Collections;
using UnityEngine;

public class CollisionEx : MonoBehaviour
{
    private GameObject manager;
    public GameObject Manager
    {
        get
        {
            // Searches by tag again on every access until a Manager-tagged object exists, then
            // returns the cached reference.
            if (manager == null)
            {
                manager = GameObject.FindGameObjectWithTag("Manager");
            }
            return manager;
        }
    }
    private _GameManager _gameManager;
    public _GameManager _Game_Manager
    {
        get
        {
            if (_gameManager.IsNull())
            {
                _gameManager = Manager.GetComponent<_GameManager>();
            }
            return _gameManager;
        }
    }

    public GameObject _cameraPrefab;

    public GameObject _waterPSeffect;
    [SerializeField]
    private ParticleSystem explosion_ps;
    [SerializeField]
    private AudioClip explosion_sfx;

    [SerializeField]
    private AudioSource audio_source;

    public Transform _cameraSpawnPosition;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnEnable()
    {
    }
    void OnCollisionEnter(Collision coll)
    {
        Debug.Log("layer: " + coll.gameObject.layer);
    }
    private void OnTriggerEnter(Collider coll)
    {
        Debug.Log("trigger tag: " + coll.tag);
        if (coll.CompareTag("Water"))
        {
            // Kinematic stops physics from moving that body; the Water object needs a Rigidbody
            // here.
            coll.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }

    }
    public void Explode()
    {
        // The particle object is activated first because Play has no visible effect on an inactive
        // object.
        explosion_ps.gameObject.SetActive(true);
        explosion_ps.Play();
        audio_source.PlayOneShot(explosion_sfx);
        StartCoroutine(Timer());

    }

    IEnumerator Timer()
    {
        yield return new WaitForSeconds(0.6f);
    }
}
