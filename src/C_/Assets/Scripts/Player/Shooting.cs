using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shooting : MonoBehaviour{
    public float cooldown;
    private float nextFire;

    private float deflectCooldown = 10f;
    private float nextDeflect;

    private float abilityCooldown = 10f;
    private float nextAbility;

    public Enemy enemy;

    public Sprite sprite;
    public GameObject mainProjectile;
    private Projectile projectile;

    public Transform shotPoint;

    public GameObject deflectObject;

    public Image cooldownIcon;
    public Image abilityIcon;

    public Animator animator;

    void Start(){
        projectile = mainProjectile.GetComponent<Projectile>();
        projectile.transform.localScale = new Vector3(8, 8, 0);
        PlayerStats.projectile = projectile;

        //could update each time player changes weapon
        PlayerStats.projectile.InitialiseProjectile("Sword", 1, 5, sprite, 1f, 10f, 45f);

    }

    void Update(){
        float dir = AngleBetweenTwoPoints(Camera.main.WorldToViewportPoint(transform.position), Camera.main.ScreenToViewportPoint(Input.mousePosition));
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, dir + 90));

        //if mouse clicked and time is greater than nextFire, shoot
        if(Time.time > nextFire && Input.GetMouseButton(0) && PlayerStats.projectile != null){
            SetShoot(true);
            Shoot(); 
            nextFire = Time.time + cooldown;
        }

        //cooldown timer runs out, allow player to deflect
        if (Time.time > nextDeflect){
            if (!cooldownIcon.gameObject.activeSelf){
                cooldownIcon.gameObject.SetActive(true);
            }
            if (Input.GetKeyDown(PlayerStats.dodgeBind)){
                GameObject deflectObj = Instantiate(deflectObject, shotPoint.position, Quaternion.identity);
                deflectObj.transform.parent = GameObject.Find("MainSceneHolder").transform;


                cooldownIcon.gameObject.SetActive(false);

                //sets next time deflect can be available
                nextDeflect = Time.time + deflectCooldown;
            } 
        }

        //if abilityShot is active
        if (PlayerStats.abilityActive){
          //cooldown timer runs out, allow player to cast ability
          if (Time.time > nextAbility){
                if (!abilityIcon.gameObject.activeSelf){
                    abilityIcon.gameObject.SetActive(true);
                }
                if (Input.GetKeyDown(PlayerStats.ability1Bind)){
                    AbilityShot ab = Instantiate(PlayerStats.abilityShot, shotPoint.position, Quaternion.identity);
                    ab.transform.parent = GameObject.Find("MainSceneHolder").transform;

                    abilityIcon.gameObject.SetActive(false);

                    //sets next time ability can be available
                    nextAbility = Time.time + abilityCooldown;
                }
            }
        }

        if (Input.GetMouseButtonUp(0)){
            StartCoroutine(finishAnimThenStop(0.3f));
        }

    }

    //shoots the projectile
    public void Shoot(){
        //pulls bullet from object pool
        GameObject bullet = ObjectPoolingManager.SharedInstance.GetPooledPlayerShot();
        if(bullet != null){
            float dir = AngleBetweenTwoPoints(Camera.main.WorldToViewportPoint(transform.position), Camera.main.ScreenToViewportPoint(Input.mousePosition));
            bullet.transform.position = shotPoint.transform.position;
            bullet.transform.rotation = Quaternion.Euler(new Vector3(0, 0, dir + 90));
            bullet.SetActive(true);

            //sets the lifetime of the bullet
            bullet.GetComponent<Projectile>().Invoke("DestroyProjectile", PlayerStats.lifetime);

            //sets the direction of the bullet
            bullet.GetComponent<Projectile>().SetRotation();

        }
    }

    //calculates the angle the player should rotate, given the position of the player and the position of the mouse
    float AngleBetweenTwoPoints(Vector3 a, Vector3 b) {
        return Mathf.Atan2(a.y - b.y, a.x - b.x) * 180 / Mathf.PI;
    }

    //sets shooting bool
    public void SetShoot(bool shoot){
        Vector3 direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        animator.SetFloat("Input_X", direction.x);
        animator.SetFloat("Input_Y", direction.y);
        animator.SetBool("Shoot", shoot);
    }

    public IEnumerator finishAnimThenStop(float time){
        yield return new WaitForSeconds(time);
        animator.SetBool("Shoot", false);
    }

}
