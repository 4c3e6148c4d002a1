namespace feudals2
{
	using UnityEngine;

	/// <summary>
	/// Логин и пароль игрока, хранятся в PlayerPrefs.
	/// State: 0 - пользователь ещё не создан (вход как "anon" с паролем - id устройства), 1 - есть сохранённый логин. </summary>
	public class AuthData
	{
		private const string LOGIN_KEY = "auth_login";
		private const string PASSWORD_KEY = "auth_password";

		public string Login;
		public string Password;
		public int State;

		// пользователь создан на сервере, нужно войти (EnterNameControl.update)
		public bool needAuth;
		// false - имя занято
		public bool isUserCreated = true;

		/// <summary>
		/// Сохранённый логин, если он есть </summary>
		public AuthData()
		{
			if (PlayerPrefs.HasKey(LOGIN_KEY))
			{
				Login = PlayerPrefs.GetString(LOGIN_KEY);
				Password = PlayerPrefs.GetString(PASSWORD_KEY);
				State = 1;
			}
			else
			{
				Login = "anon";
				Password = SystemInfo.deviceUniqueIdentifier;
				State = 0;
			}
		}

		/// <summary>
		/// Новый логин с прежним паролем; сохраняется </summary>
		public AuthData(string login) : this()
		{
			save(login, Password);
		}

		/// <summary>
		/// Новые логин и пароль; сохраняются </summary>
		public AuthData(string login, string password)
		{
			save(login, password);
		}

		private void save(string login, string password)
		{
			Login = login;
			Password = password;
			State = 1;
			PlayerPrefs.SetString(LOGIN_KEY, login);
			PlayerPrefs.SetString(PASSWORD_KEY, password);
			PlayerPrefs.Save();
		}
	}
}
