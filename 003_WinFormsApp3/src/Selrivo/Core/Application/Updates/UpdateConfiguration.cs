/*
 * Keeps one shared set of updater settings and stores them in UpdateConfig.xml in the
 * application's base directory. The settings are the application namespace, the info key, the
 * files to ignore and the processes to close. Save replaces the file, and encrypts only the info
 * key with Safer. Load reads the values back by element name and decrypts the key. Load throws
 * when the file is missing, so callers can test ConfigFileExist first. Every caller gets the same
 * Instance, so a Load or a setter changes the values all of them see.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using Selrivo.Core.Commom;

namespace Selrivo.Core.Application.Updates
{
    public class UpdateConfiguration
    {
        private const string UPDATE_CONFIG_ELEMENT = "UPDATECONFIG";
        private const string APP_NAMESPACE_ELEMENT = "APPNAMESPACE";
        private const string INFOKEY_ELEMENT = "INFOKEY";
        private const string IGNORE_FILES_ELEMENT = "IGNOREFILES";
        private const string PROCESSES_TO_CLOSE_ELEMENT = "PROCESSESTOCLOSE";
        private const string CONFIG_FILE_NAME = "UpdateConfig.xml";

        // chave para criptografia do xml
        private const string THE_CODE = "<ENCRYPTION_KEY>";

        /// <summary>
        /// Created eagerly with every field empty; the fields stay empty until Load or a setter
        /// fills them.
        /// </summary>
        private static UpdateConfiguration instance = new UpdateConfiguration();

        private string _appNamespace = string.Empty;
        private string _infoKey = string.Empty;
        private string _ignoreFiles = string.Empty;
        private string _processesToClose = string.Empty;

        // Private constructor
        private UpdateConfiguration() { }

        public static UpdateConfiguration Instance
        {
            get { return instance; }
        }

        public string ApplicationNamespace
        {
            get {return _appNamespace;}
            set { _appNamespace = value; }
        }

        public string InfoKey
        {
            get { return _infoKey; }
            set { _infoKey = value; }
        }

        /// <summary>
        /// Files of a pack that the updater leaves alone, separated by ";".
        /// </summary>
        public string IgnoreFiles
        {
            get { return _ignoreFiles; }
            set { _ignoreFiles = value; }
        }

        /// <summary>
        /// Processes that the updater closes before extracting a pack, separated by ";".
        /// </summary>
        public string ProcessesToClose
        {
            get { return _processesToClose; }
            set { _processesToClose = value; }
        }

        /// <summary>
        /// The file always sits beside the running application, found through the base directory
        /// rather than the current directory.
        /// </summary>
        private string GetConfigFilePath()         
        {
            return AppDomain.CurrentDomain.BaseDirectory + "\\" + CONFIG_FILE_NAME;
        }

        public bool ConfigFileExist()
        {
            return File.Exists(GetConfigFilePath());
        }

        public void Save()
        {
            string file = GetConfigFilePath();

            // The old file is removed before the new one is written, so a write that fails below
            // leaves no configuration file behind.
            if (File.Exists(file))
                File.Delete(file);

            // Only the info key is encrypted; the other three values go to disk as plain text.
            // Load decrypts with the same THE_CODE, so a change to the key breaks files already
            // saved.
            string codigoInfoKey = new Safer(THE_CODE).EncryptString(_infoKey);

            using (XmlTextWriter writer = new XmlTextWriter(file, System.Text.Encoding.ASCII))
            {
                // The root element only wraps the four children; Load never checks its name.
                writer.WriteStartElement(UPDATE_CONFIG_ELEMENT);
                writer.WriteElementString(APP_NAMESPACE_ELEMENT, _appNamespace);
                writer.WriteElementString(INFOKEY_ELEMENT, codigoInfoKey);
                writer.WriteElementString(IGNORE_FILES_ELEMENT, _ignoreFiles);
                writer.WriteElementString(PROCESSES_TO_CLOSE_ELEMENT, _processesToClose);
                writer.WriteEndElement();
            }
        }

        public void Load()
        {
            string file = GetConfigFilePath();

            if (!File.Exists(file))
                throw new InvalidOperationException("Arquivo de configuração não existe.");

            string el = "";
            
            using (XmlTextReader reader = new XmlTextReader(file))
            {
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // file names.
                reader.XmlResolver = null;

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        el = reader.Name;
                        // The root and any unknown element match no case and are skipped. A
                        // missing element leaves its field at its current value.
                        switch (el)
                        {
                            case APP_NAMESPACE_ELEMENT:
                                _appNamespace = reader.ReadString();
                                break;
                            case INFOKEY_ELEMENT:
                                string infoKey = reader.ReadString();
                                Safer safer = new Safer(THE_CODE);
                                // Reverses the encryption that Save applied, so _infoKey holds the
                                // plain value again.
                                _infoKey = safer.DecryptString(infoKey);
                                break;
                            case IGNORE_FILES_ELEMENT:
                                _ignoreFiles = reader.ReadString();
                                break;
                            case PROCESSES_TO_CLOSE_ELEMENT:
                                _processesToClose = reader.ReadString();
                                break;
                        }
                    }
                }
            }
        }      
    }
  

}
