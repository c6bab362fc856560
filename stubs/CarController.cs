// Stand-in for Standard Assets' car (UnityStandardAssets.Vehicles.Car): its physics is not rebuilt
// here, so CurrentSpeed reports the speed that the host sets.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public float CurrentSpeed { get; set; }
    }
}
