/*
 * Drives a gauge needle and its speed and gear texts each physics step from the current vehicle of
 * the scene's VehicleManage, which Start finds once. The needle's Z angle is interpolated from
 * ZeroAngle toward FullScaleAngle by either RPM or speed.
 */
using UnityEngine;
using UnityEngine.UI;
using App.Text;

public class Speedometer : MonoBehaviour {
	private RectTransform 	rectTransform;
	private Quaternion 		rotationFinal;
	private VehicleManage	vehicle;

	public float 		FullScaleAngle = -200;//变速表刻度的最大先对坐标系上表盘的旋转值
	public float 		ZeroAngle = 50;//变速表刻度的最小先对坐标系上表盘的旋转值
	public Text 		SpeedText;//变速表数字text组件
	public Text 		GearText;//变速表档位text组件
	public bool 		UseRpmGauge;//变速表指针如果true则参照于当前最大rpm，否则参照最大最高速度

	private Vector3 	eluer = new Vector3();

	void Start () {
		rectTransform = GetComponent<RectTransform>();
		vehicle = FindObjectOfType<VehicleManage>();
		rotationFinal = rectTransform.localRotation;
	}

	void FixedUpdate () {
		if(vehicle.CurrentVehicle){
			if(SpeedText){
				SpeedText.text = (vehicle.CurrentVehicle.ForwardSpeed*3.6f).ToString(StringTable.GetStringEntry102());
			}
			if(GearText){
				// A gear number shows only when moving forward faster than 1; below -1 a fixed
				// reverse entry shows, anything between a neutral entry.
				if(vehicle.CurrentVehicle.gear>0 && vehicle.CurrentVehicle.ForwardSpeed>1f){
					GearText.color = Color.green;
					GearText.text = vehicle.CurrentVehicle.gear.ToString();
				}else if(vehicle.CurrentVehicle.ForwardSpeed<-1f){
					GearText.color = Color.red;
					GearText.text = StringTable.GetStringEntry103();
				}else{
					GearText.color = Color.white;
					GearText.text = StringTable.GetStringEntry104();
				}
			}
			if(UseRpmGauge){//按当前RPM取旋转角度
				// With the defaults, RPM at half of maxRPM gives 50 + 0.5 * (-250) = -75 degrees.
				eluer.z = ZeroAngle + vehicle.CurrentVehicle.RPM/vehicle.CurrentVehicle.maxRPM *(FullScaleAngle-ZeroAngle);
				rotationFinal.eulerAngles = eluer;
				rectTransform.localRotation = rotationFinal;
			}else{
				// The full scale is a scaled speed of 360, so a scaled speed of 100 gives 50 +
				// 100/360 * (-250) ≈ -19.4 degrees.
				eluer.z = ZeroAngle + vehicle.CurrentVehicle.ForwardSpeed *3.6f/360f *(FullScaleAngle-ZeroAngle);
				rotationFinal.eulerAngles = eluer;
				rectTransform.localRotation = rotationFinal;
			}
		}
	}
}
