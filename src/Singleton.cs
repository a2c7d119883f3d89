using UnityEngine; 

// T_TYPE를 싱글톤 클래스로 정의 - 클래스가 바뀌어도 싱글톤 형태가 유지되도록 하는 설정
public abstract class Singleton<T_TYPE> : MonoBehaviour where T_TYPE : Singleton<T_TYPE> 
{ 

	// 싱글톤 전용 함수 - 정적 변수 선언
	private static T_TYPE _instance; 

	// 싱글톤 전용 함수 - 정적메서드 Get 선언(외부에서 바로 불러와질 수 있도록 하는 설정)
	public static T_TYPE GetInstance() 
	{ 
		// Looks up the scene object on first use; it returns null if no object of this type is
		// present.
		if (_instance == null) 
		{ 
			// GameObject - 인스턴스가 없다면 형변환 검색 후 정보 넘기기
			_instance = FindObjectOfType(typeof(T_TYPE)) as T_TYPE; 
		} 
		return _instance; 
	} 

	// 선언된 T_TYPE 활성화
	void Awake() 
	{ 
		// 초기화시 Get 메서드를 통해 타입 형변환
		T_TYPE checkType = GetInstance (); 

		// 만약 형변환이 안됐다면 입력된 정보 형변환 후 넣기
		if (checkType == null) 
		{ 
			// The first instance to wake becomes the singleton. Any later duplicate destroys its
			// whole GameObject.
			checkType = this as T_TYPE;
		} 

		// T_TYPE가 서로 다르다면(타입 체크)
		if (checkType != this as T_TYPE) 
		{ 
			// 초기화 후 하위로 정의 > 참조 받기
			GameObject.Destroy(this.gameObject); return; 
		} 
		// 아니라면
		_instance = checkType; 
	}

	/// <summary>
	/// Protected so the class can only be created as a component subclass, never constructed
	/// directly.
	/// </summary>
	protected Singleton (){}

}
