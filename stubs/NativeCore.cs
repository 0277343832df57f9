// Stand-in for the program's native core and the account server it signs in to. It takes
// requests as a message name with JSON data and answers by calling back with a message name and
// JSON data, as the native core does. It keeps its data in the folder that the environment
// variable SUITCASE_CORE_DATA names (by default "Suitcase/Core" under the user's application
// data) and reads it afresh on each request:
//   server.json  the account server's records, written by whoever tries the program:
//                { "website": address, "accounts": [ { "email", "password", "userId",
//                  "seats", "sessionsElsewhere" } ] }; without it the server can't be reached.
//   core.json    the core's own state: the username that last signed in and the vault in use.
//   vault.json   inside a vault folder: the username and user id of the vault's owner.
// Its licence check always refuses, so no sign-in ever succeeds.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Suitcase.UICoreInterface
{
    public class NativeCore
    {
        public const string DataFolderVariable = "SUITCASE_CORE_DATA";

        // The core's error codes.
        private const int ConnectionFailed = 1;
        private const int AuthenticationError = 3;
        private const int AccountOverusedError = 4;
        private const int NoValidSerialNumbersError = 5;
        private const int VaultUserMismatchError = 9;
        private const int VaultNotFoundError = 10;
        private const int VaultCreationError = 11;

        private const string VaultFileName = "vault.json";

        private readonly Action<string, string> callback;

        public NativeCore(Action<string, string> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Handles one request. Answers go to the callback; Linkinate's address is returned.
        /// </summary>
        public string Send(string messageName, string data)
        {
            JObject request = data == null ? new JObject() : JObject.Parse(data);
            switch (messageName)
            {
                case "Start":
                case "Logout":
                    Answer("ShowLoginView", new JObject { ["username"] = (string)ReadState()["lastUsername"] ?? "" });
                    break;
                case "Login":
                    Login((string)request["email"], (string)request["password"], false);
                    break;
                case "ForceLogout":
                    Login((string)request["email"], (string)request["password"], true);
                    break;
                case "SetVault":
                    Answer("SetVaultLocationCompleted", new JObject { ["resultsErrorCode"] = SetVault(request), ["originalRequest"] = request });
                    break;
                case "Linkinate":
                    JObject server = ReadJson(ServerFile);
                    return server == null ? "" : server["website"] + "/" + request["key"];
            }
            return null;
        }

        private void Login(string email, string password, bool logoutOthers)
        {
            JObject server = ReadJson(ServerFile);
            if (server == null)
            {
                LoginError(ConnectionFailed, null);
                return;
            }

            JObject account = server["accounts"].Children<JObject>()
                .FirstOrDefault(a => (string)a["email"] == email && (string)a["password"] == password);
            if (account == null)
            {
                LoginError(AuthenticationError, null);
                return;
            }

            JObject state = ReadState();
            state["lastUsername"] = email;
            WriteJson(StateFile, state);

            if (logoutOthers)
            {
                account["sessionsElsewhere"] = 0;
                WriteJson(ServerFile, server);
            }
            if ((int)account["sessionsElsewhere"] >= (int)account["seats"])
            {
                LoginError(AccountOverusedError, null);
                return;
            }

            string vault = VaultInUse(state);
            JObject owner = ReadJson(Path.Combine(vault, VaultFileName));
            if (owner == null)
            {
                WriteJson(Path.Combine(vault, VaultFileName), Owner(account));
            }
            else if ((string)owner["userId"] != (string)account["userId"])
            {
                LoginError(VaultUserMismatchError, new JObject
                {
                    ["vaultUsername"] = owner["username"],
                    ["serverUserUUID"] = account["userId"],
                    ["cachedUserUUID"] = owner["userId"]
                });
                return;
            }

            // The licence check: no serial number is ever valid here.
            LoginError(NoValidSerialNumbersError, null);
        }

        /// <summary>
        /// Makes the folder the vault in use for the account that last signed in, creating the
        /// vault first when asked to. Returns 0 for success, else an error code.
        /// </summary>
        private int SetVault(JObject request)
        {
            JObject server = ReadJson(ServerFile);
            if (server == null)
            {
                return ConnectionFailed;
            }
            JObject state = ReadState();
            JObject account = server["accounts"].Children<JObject>().First(a => (string)a["email"] == (string)state["lastUsername"]);
            string path = (string)request["vaultPath"];
            string vaultFile = Path.Combine(path, VaultFileName);

            if ((bool)request["newVault"])
            {
                try
                {
                    if (File.Exists(vaultFile))
                    {
                        return VaultCreationError;
                    }
                    WriteJson(vaultFile, Owner(account));
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    return VaultCreationError;
                }
            }
            else
            {
                JObject owner = ReadJson(vaultFile);
                if (owner == null)
                {
                    return VaultNotFoundError;
                }
                if ((string)owner["userId"] != (string)account["userId"])
                {
                    return VaultUserMismatchError;
                }
            }

            state["vault"] = path;
            WriteJson(StateFile, state);
            return 0;
        }

        private void LoginError(int agentError, JObject extraData)
        {
            Answer("SetLoginError", new JObject { ["agentError"] = agentError, ["extraData"] = extraData });
        }

        private void Answer(string messageName, JObject data)
        {
            callback(messageName, data.ToString(Formatting.None));
        }

        private static JObject Owner(JObject account)
        {
            return new JObject { ["username"] = account["email"], ["userId"] = account["userId"] };
        }

        /// <summary>
        /// The vault in use; until one is chosen, the folder "Vault" in the data folder.
        /// </summary>
        private static string VaultInUse(JObject state)
        {
            return (string)state["vault"] ?? Path.Combine(DataFolder, "Vault");
        }

        private static string DataFolder
        {
            get
            {
                return Environment.GetEnvironmentVariable(DataFolderVariable)
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Suitcase", "Core");
            }
        }

        private static string ServerFile
        {
            get { return Path.Combine(DataFolder, "server.json"); }
        }

        private static string StateFile
        {
            get { return Path.Combine(DataFolder, "core.json"); }
        }

        private static JObject ReadState()
        {
            return ReadJson(StateFile) ?? new JObject();
        }

        private static JObject ReadJson(string path)
        {
            return File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : null;
        }

        private static void WriteJson(string path, JObject value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, value.ToString());
        }
    }
}
