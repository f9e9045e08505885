// Stand-in for the car controller's settings asset (RCC_Settings): the four fields the scripts set.
public class RCC_Settings
{
	public static RCC_Settings instance = new RCC_Settings();
	public float maxBrakeSoundVolume;
	public float maxCrashSoundVolume;
	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}
