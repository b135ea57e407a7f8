using UnityEngine;

public class ShootingRangeWeapon : MonoBehaviour {
	public GameObject ExplosionPrefab;
	public GameObject rifl;//префаб планки рельса на миссии Безопасность детей
	public Camera RotatedCamera;//камера, перемещающая планки рельса
	public float RotateSpeed;//скорость вращения планок(плавности перемещения) в рельсе
	public float RotateHeight;//смещение планок(имитация движения пули вверх из за перемещений камеры) в рельсе
	public SmartButton fireButton;// кнопка «Выстрел»
	public GameObject bulletPrefab;//префаб пули рельса
	public Transform shotPoint;
		
	public float fireForce;//Сила вылета пули
	public float fireDelay;//Задержка между вылетом пуль 
	public float fireSpread; //Насколько отклоняется пуля относительно центра
	public AudioClip[] shotClips; //звуки выстрела
	public AudioClip[] shotCracks; //звуки прицеливания
//private	
	private float cur=0;//текущий разброс пуль по х
	private float cur2=0;//текущий разброс пуль по у
	private bool readyToFire = false;//готов к стрельбе
	private bool touchFire = false;
	private bool touchZoom = false;	
	private float timer = 0;
	
	private bool rotate=false;//начать вращение платформы с рельсами
	private float rotated_value=0;//вращение для рельса
	
	private Transform tform;//ссылка на трансформ
	
	private void Start () {
		tform = transform; //заполняем переменную
	}
	
	
	private void Update () {
		timer += Time.deltaTime;
		if(timer >= fireDelay) readyToFire = true;//достижение задержки 
			
		if(rotate)//вращение для рельса
		{
			// Each step shrinks as the kick builds, so recoil slows down. With RotateSpeed 10 at
			// 0.02 s, the first step is 0.2 degrees; after 1 degree it is 0.1. The camera is not
			// turned back afterwards.
			float rotated_value_x=RotateSpeed*Time.deltaTime/(1+rotated_value);
			RotatedCamera.transform.Rotate(Vector3.right,-rotated_value_x);
			rotated_value+=rotated_value_x;
			if(rotated_value>RotateHeight)
			{
				rotated_value=0;
				rotate=false;	
			}
		}
		
		switch (fireButton.buttonState) {
		case SmartButton.ButtonState.Down:
			touchFire = false;
			Zoom();
			touchZoom = true;
			break;
		case SmartButton.ButtonState.Up:
			// A release fires only after a press was seen, so a stray Up state does nothing.
			if(touchZoom){
				touchZoom = false;
				touchFire = true;
			}
			break;
		case SmartButton.ButtonState.Stay:
			// This is the integer overload with an exclusive max, so the values are -3 to 2.
			cur=Random.Range(-3,3);
			cur2=Random.Range(-3,3);
			transform.rotation=Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(transform.eulerAngles.x+cur,transform.eulerAngles.y+cur2,transform.eulerAngles.z)),Time.deltaTime*1.5f);//Меняем поворот 
			break;
		default:
			break;
		}
		if (touchFire)
		{
			Fire();
			touchFire=false;
			touchZoom = false;
		}			
	}
	
	private void Zoom()
	{
		camera.fieldOfView=45;
		if(SoundPlayer.Enabled && shotCracks.Length > 0){
			AudioClip snd = shotCracks[Random.Range (0, shotCracks.Length)];
			if (snd) audio.PlayOneShot(snd);
		}
	}
	
	private void Fire(){// выстрел 
		camera.fieldOfView=60;
		// A release before fireDelay has passed restores the zoom but fires nothing, and the shot
		// is not queued.
		if (readyToFire) {
			readyToFire = false;
			timer = 0;

			// The float overload includes both ends, so fireSpread 2 gives -2 to 2.
			float randomizedComponentX = Random.Range (-fireSpread, fireSpread);
			float randomizedComponentY = Random.Range (-fireSpread, fireSpread);
			
			//instantiate the bullet
			Vector3 originPoint;
			if(shotPoint) originPoint = shotPoint.position;
			else originPoint = tform.position + tform.forward + tform.right - tform.up;			

			Quaternion aimspread=Quaternion.Euler (tform.eulerAngles.x + randomizedComponentX, tform.eulerAngles.y + randomizedComponentY, tform.eulerAngles.z);//сами расчеты разлета пуль
			GameObject bullet = (GameObject)Instantiate(bulletPrefab,originPoint,aimspread);
			bullet.rigidbody.AddForce(bullet.transform.forward * fireForce, ForceMode.Impulse);			
			if(SoundPlayer.Enabled && shotClips.Length > 0){
				AudioClip snd = shotClips[Random.Range (0, shotClips.Length)];
				if (snd) audio.PlayOneShot(snd);
			}
			Handheld.Vibrate();//вибрация
			rotate=true;//начинаем вращение рельса
		}
	}
	
}
