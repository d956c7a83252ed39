/*
 * Saves and loads the whole user list as one XML file named Users in the application's persistent
 * data folder.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

[XmlRoot("listaUsuarios")]
public class UserCollection {	
	private const string usersFile = "Users";//----------fichero donde se escriben los usuarios---

	[XmlArray("usuarios"), XmlArrayItem("usuario")]
	public List<User> usuarios;
	
	public UserCollection () {
		
	}
	
	public UserCollection(List<User> usuarios) {
		this.usuarios = usuarios;
	}
	
	//--proceso de guardar--
	public static void Save(List<User> usuarios) {
		// XML serializer for List of Users 

		XmlSerializer serializer = new XmlSerializer(typeof(UserCollection));
		
		Debug.Log(Path.Combine(Application.persistentDataPath, usersFile));
		// FileMode.Create replaces any existing file, so each save rewrites every user.
		using (FileStream fs = new FileStream(Path.Combine(Application.persistentDataPath, usersFile), FileMode.Create)) {
			serializer.Serialize(fs, new UserCollection(usuarios));
		}
	}
	
	//--metodo para cargar los usuarios ya existentes
	public static List<User> Load() {
		XmlSerializer serializer = new XmlSerializer(typeof(UserCollection));
		// If no saved file exists yet, an empty list is returned instead.
		if (File.Exists(Path.Combine(Application.persistentDataPath, usersFile))) {

			using (FileStream fs = new FileStream(Path.Combine(Application.persistentDataPath, usersFile), FileMode.Open)) {
				return (serializer.Deserialize(fs) as UserCollection).usuarios;
			}
		}
		return new List<User>();
	}
}
