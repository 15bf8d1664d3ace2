using UnityEngine;

/// <summary>
/// In a world, shows the vehicle picked in the yard (ThirdPersonController.currentVehicleName)
/// and gives its engine sound.
/// </summary>
public class VehicleInst : MonoBehaviour
{
    public static VehicleInst instance;
    public GameObject[] Vehicles;
    public AudioClip[] VehicleSounds;
    private int current;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        for (int i = 0; i < Vehicles.Length; i++)
        {
            Vehicles[i].SetActive(Vehicles[i].name == ThirdPersonController.currentVehicleName);
            if (Vehicles[i].name == ThirdPersonController.currentVehicleName)
            {
                current = i;
            }
        }
    }

    public void SetSoundToVeh()
    {
        Audio.instance.VehicleSound.clip = VehicleSounds[current];
        Audio.instance.VehicleSound.Play();
    }
}
