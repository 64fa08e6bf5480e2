/*
 * Shows weapon models on a character's hands or body and plays its firing and reload effects.
 * Weapon numbers are 1-based indexes into WEAPON_GMO, and 0 means an empty slot. Update reads slot
 * and mod values from the public fields on remote characters and from BaseLogic statics on the
 * local hero. It compares them with cached copies and rebuilds visibility only when one changed. A
 * Hands instance shows slot 1 with its attachments; other instances show slot 2 and, when Pistol
 * is set, slot 3. Fire picks audio range, clip, smoke and muzzle flash from slot 1, and
 * FixedUpdate turns the flash off again on remote hand models.
 */
using UnityEngine;
 



public class WeaponsBack : MonoBehaviour 
{
    public Transform HandPos;
    public ParticleSystem[] smokeEffects;
    /// <summary>
    /// Last applied values; because they start at 0, all-empty slots cause no rebuild and the
    /// models stay hidden from Start.
    /// </summary>
    private int oldSlot1, oldSlot2, oldSlot3, oldModSlot1, oldModSlot2, oldModSlot3;
    /// <summary>
    /// Read by Fire always, and by Update when isMyHero is false; 0 means empty.
    /// </summary>
    public int _slotWeapon1, _slotWeapon2, _slotWeapon3;
    /// <summary>
    /// Attachment state for slot 1: 1 shows the WEAPON_MOD entry, 2 the WEAPON_MOD2 entry, 3 both.
    /// </summary>
    public int _modWeapon1 = 0;
    public int _modWeapon2, _modWeapon3;
    public bool isMyHero;
    public bool Pistol;
    public bool Hands;
    public Transform[] handsPositions;
    public Renderer[] MAGAZINE;
    public GameObject[] WEAPON_GMO;
    /// <summary>
    /// Attachment objects indexed like WEAPON_GMO; a null entry means the weapon has none.
    /// </summary>
    public GameObject[] WEAPON_MOD,WEAPON_MOD2;
    public AudioClip[] SND_FIRE;
    public Renderer FLASH;
    /// <summary>
    /// Counts FixedUpdate steps while the muzzle flash is visible.
    /// </summary>
    private int FLASH_TIME;
    public Light FLASH_LIGHT;
    public AudioClip SND_RELOAD;
    public Light flashLight;
    private float _updateTimer;

    void Awake()
    {
        
    }

	// Use this for initialization
	void Start () 
    {
        // GetComponentsInChildren skips inactive objects, so this must run before HideAllWeapons,
        // or hidden models would keep their old layer.
        if (isMyHero)
        {
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
            foreach (Renderer childRenderer in rendererComponents)
            {
                childRenderer.gameObject.layer = 5;
            }
        }

        HideAllWeapons();

        if (FLASH)
        {
            FLASH.enabled = false;
            FLASH_LIGHT.enabled = false;
        }
	}

    /// <summary>
    /// Plays the reload clip with a 3 to 25 unit range, replacing whatever clip the AudioSource
    /// had.
    /// </summary>
    void Reload()
    {
        GetComponent<AudioSource>().minDistance = 3;
        GetComponent<AudioSource>().maxDistance = 25;
        GetComponent<AudioSource>().clip = SND_RELOAD;
        GetComponent<AudioSource>().Play();
    }

    void Fire()
    {
        // Slots 17 and 25, or mods 2 and 3 on any slot except 16 and 5, get a 10 to 75 range and
        // smoke with no flash.
        if((_slotWeapon1 == 17 || _slotWeapon1 == 25 || _modWeapon1 == 2 ||_modWeapon1 == 3) && _slotWeapon1 != 16 && _slotWeapon1 != 5)
        {
            GetComponent<AudioSource>().minDistance = 10;
            GetComponent<AudioSource>().maxDistance = 75;

            smokeEffects[0].Play();
            smokeEffects[1].Play();
        }
        else if (_slotWeapon1 == 1 || _slotWeapon1 == 9 || _slotWeapon1 == 22 || _slotWeapon1 == 32)
        {
            // Slots 1, 9, 22 and 32 get a 1 to 15 range with no smoke or flash.
            GetComponent<AudioSource>().minDistance = 1;
            GetComponent<AudioSource>().maxDistance = 15;
        }
        else
        {
            // Every other case, slot 0 included, shows flash and smoke with a 1 to 350 range.
            FLASH.enabled = true;
            FLASH_LIGHT.enabled = true;
            GetComponent<AudioSource>().minDistance = 1;
            GetComponent<AudioSource>().maxDistance = 350;

            smokeEffects[0].Play();
            smokeEffects[1].Play();
        }

        // Slot 0 plays no clip. Otherwise the clip index is slot minus 1, so slot 7 uses
        // SND_FIRE[6], while mods 2 and 3 share SND_FIRE[16] outside slots 16 and 5.
        if (_slotWeapon1 != 0)
        {
            if ((_modWeapon1 == 2 || _modWeapon1 == 3) && _slotWeapon1 != 16 && _slotWeapon1 != 5)
            {
                GetComponent<AudioSource>().clip = SND_FIRE[16];
            }
            else
            {
                GetComponent<AudioSource>().clip = SND_FIRE[_slotWeapon1-1];
            }

            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Null entries are skipped, so gaps in the array are allowed.
    /// </summary>
    void HideAllWeapons()
    {
        for (int g = 0; g < WEAPON_GMO.Length; g++)
        {
            if(WEAPON_GMO[g])
                WEAPON_GMO[g].SetActive(false);
        }
    }	
	
    /// <summary>
    /// The flash that Fire shows is cleared here only on remote Hands instances: FLASH_TIME reaches
    /// 4 on the fourth physics step, which passes the limit of 3 and hides it.
    /// </summary>
    void FixedUpdate()
    {
        if (!isMyHero)
        {
            if (Hands)
            {
                if (FLASH.enabled)
                {
                    FLASH_TIME++;

                    if (FLASH_TIME > 3)
                    {
                        FLASH_LIGHT.enabled = false;
                        FLASH.enabled = false;
                        FLASH_TIME = 0;
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update() 
    {
        if (!isMyHero)//not local player
        {
            // Only a change to one of the three slots or to mod 1 triggers a rebuild; mods on
            // slots 2 and 3 aren't watched.
            if (_slotWeapon1 != oldSlot1 || _slotWeapon2 != oldSlot2 || _slotWeapon3 != oldSlot3 || _modWeapon1 != oldModSlot1)
            {
                HideAllWeapons();
                // The light is switched off on each rebuild and turned back on only by the
                // attachment checks below.
                if (Hands)
                    flashLight.enabled = false;
                
                oldSlot1 = _slotWeapon1;
                oldModSlot1 = _modWeapon1;
                oldSlot2 = _slotWeapon2;
                oldSlot3 = _slotWeapon3;

                if (_slotWeapon1 != 0 && Hands)
                {
                    // The length check keeps slot - 1 in range: with 30 models, slot 30 shows
                    // index 29 and slot 31 shows nothing.
                    if (WEAPON_GMO.Length >= _slotWeapon1)
                    {
                        if (WEAPON_GMO[_slotWeapon1 - 1])
                        {
                            WEAPON_GMO[_slotWeapon1 - 1].SetActive(true);

                            //check for mods
                            if (WEAPON_MOD.Length >= _slotWeapon1)
                            {
                                if (WEAPON_MOD[_slotWeapon1 - 1])
                                {
                                    // A mod of 0 takes the else branch below and hides both
                                    // attachments and the light.
                                    if (_modWeapon1 > 0)
                                    {

                                        if (_modWeapon1 == 1)
                                        {
                                            WEAPON_MOD[_slotWeapon1 - 1].SetActive(true);
                                            if(WEAPON_MOD2[_slotWeapon1-1])
                                            WEAPON_MOD2[_slotWeapon1 - 1].SetActive(false);
                                        }
                                        else if (_modWeapon1 == 2)
                                        {
                                            WEAPON_MOD[_slotWeapon1 - 1].SetActive(false);
                                            if(WEAPON_MOD2[_slotWeapon1-1])
                                            WEAPON_MOD2[_slotWeapon1 - 1].SetActive(true);
                                        }
                                        else if (_modWeapon1 == 3)
                                        {
                                            WEAPON_MOD[_slotWeapon1 - 1].SetActive(true);
                                            if (WEAPON_MOD2[_slotWeapon1 - 1])
                                                WEAPON_MOD2[_slotWeapon1 - 1].SetActive(true);
                                        }

                                        // For any mod above 0, the light goes on exactly when this
                                        // slot's WEAPON_MOD object is named FLASHLIGHT, whether or
                                        // not that object is shown.
                                        if (WEAPON_MOD[_slotWeapon1 - 1].name == "FLASHLIGHT")
                                        {
                                            flashLight.enabled = true;
                                        }
                                        else
                                            flashLight.enabled = false;

                                    }
                                    else
                                    {
                                        WEAPON_MOD[_slotWeapon1 - 1].SetActive(false);
                                        if (WEAPON_MOD2[_slotWeapon1 - 1])
                                            WEAPON_MOD2[_slotWeapon1 - 1].SetActive(false);
                                        flashLight.enabled = false;
                                    }
                                }
                                else
                                    flashLight.enabled = false;
                            }

                        }
                    }
                }

                // Body models: slot 2 on every non-Hands instance, slot 3 only on those with
                // Pistol set.
                if (_slotWeapon2 != 0 && !Hands)
                {
                    if (WEAPON_GMO.Length >= _slotWeapon2)
                    {
                        if (WEAPON_GMO[_slotWeapon2 - 1])
                        {
                            WEAPON_GMO[_slotWeapon2 - 1].SetActive(true);
                        }
                    }
                }

                if (_slotWeapon3 != 0 && !Hands && Pistol)
                {
                    if (WEAPON_GMO.Length >= _slotWeapon3)
                    {
                        if (WEAPON_GMO[_slotWeapon3 - 1])
                        {
                            WEAPON_GMO[_slotWeapon3 - 1].SetActive(true);
                        }
                    }
                }

                

            }

        }
        else//is my hero
        {
            // The local hero reads BaseLogic statics instead of the public slot fields, with the
            // same change check.
            if (BaseLogic._weaponSlot1_real != oldSlot1 || BaseLogic._weaponSlot2_real != oldSlot2 || BaseLogic._weaponSlot3_real != oldSlot3 || BaseLogic._weaponMod1 != oldModSlot1)
            {
                HideAllWeapons();
                
                oldSlot1 = BaseLogic._weaponSlot1_real;
                oldModSlot1 = BaseLogic._weaponMod1;
                oldSlot2 = BaseLogic._weaponSlot2_real;
                oldSlot3 = BaseLogic._weaponSlot3_real;

                // Same slot 1 logic as for remote characters, but flashLight is never touched.
                if (BaseLogic._weaponSlot1_real != 0 && Hands)
                {
                    if (WEAPON_GMO.Length >= BaseLogic._weaponSlot1_real)
                    {
                        if (WEAPON_GMO[BaseLogic._weaponSlot1_real - 1])
                        {
                            WEAPON_GMO[BaseLogic._weaponSlot1_real - 1].SetActive(true);

                            //check for mods
                            if (WEAPON_MOD.Length >= BaseLogic._weaponSlot1_real)
                            {
                                if (WEAPON_MOD[BaseLogic._weaponSlot1_real - 1])
                                {
                                    if (BaseLogic._weaponMod1 == 1)
                                    {
                                        WEAPON_MOD[BaseLogic._weaponSlot1_real - 1].SetActive(true);
                                        if(WEAPON_MOD2[BaseLogic._weaponSlot1_real-1])
                                        WEAPON_MOD2[BaseLogic._weaponSlot1_real - 1].SetActive(false);
                                    }
                                    else if (BaseLogic._weaponMod1 == 2)
                                    {
                                        WEAPON_MOD[BaseLogic._weaponSlot1_real - 1].SetActive(false);
                                        if(WEAPON_MOD2[BaseLogic._weaponSlot1_real-1])
                                        WEAPON_MOD2[BaseLogic._weaponSlot1_real - 1].SetActive(true);
                                    }
                                    else if (BaseLogic._weaponMod1 == 3)
                                    {
                                        WEAPON_MOD[BaseLogic._weaponSlot1_real - 1].SetActive(true);
                                        if (WEAPON_MOD2[BaseLogic._weaponSlot1_real - 1])
                                            WEAPON_MOD2[BaseLogic._weaponSlot1_real - 1].SetActive(true);
                                    }
                                    else
                                    {
                                        // Any mod outside 1 to 3, 0 included, hides both
                                        // attachments.
                                        WEAPON_MOD[BaseLogic._weaponSlot1_real - 1].SetActive(false);
                                        if (WEAPON_MOD2[BaseLogic._weaponSlot1_real - 1])
                                            WEAPON_MOD2[BaseLogic._weaponSlot1_real - 1].SetActive(false);
                                    }
                                }
                            }

                        }
                    }
                }

                // Slots 2 and 3 use the same bounds and null checks as on remote characters.
                if (BaseLogic._weaponSlot2_real != 0 && !Hands)
                {
                    if (WEAPON_GMO.Length >= BaseLogic._weaponSlot2_real)
                    {
                        if (WEAPON_GMO[BaseLogic._weaponSlot2_real - 1])
                        {
                            WEAPON_GMO[BaseLogic._weaponSlot2_real -1].SetActive(true);
                        }
                    }
                }

                if (BaseLogic._weaponSlot3_real != 0 && !Hands && Pistol)
                {
                    if (WEAPON_GMO.Length >= BaseLogic._weaponSlot3_real)
                    {
                        if (WEAPON_GMO[BaseLogic._weaponSlot3_real -1])
                        {
                            WEAPON_GMO[BaseLogic._weaponSlot3_real -1].SetActive(true);
                        }
                    }
                }

                

            }

        }
	}
}
