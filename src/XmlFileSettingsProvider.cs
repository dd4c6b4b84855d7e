/*
 * A SettingsProvider that keeps application-scoped and user-scoped settings in XML files, each
 * with a root "settings" element holding "applicationSettings" and "userSettings" sections of
 * "setting" elements keyed by their "name" attribute. Initialize must run first: it instantiates
 * the ITextProvider type named by the class attribute and takes the application name and both file
 * paths from it. GetPropertyValues and SetPropertyValues pick each property's document by its
 * scope attribute, load it through LoadDocument, and reuse it for the rest of the call, sharing
 * one tree when both paths are equal. Reads copy matching element text into serialized values;
 * writes merge only dirty values into the tree and save it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

/// <summary>
/// Initialize reads this attribute to find the type that supplies the application name and both
/// file paths.
/// </summary>
[ApplicationSettingsType(typeof(PathResolver))]
internal sealed class XmlFileSettingsProvider : SettingsProvider
{

    /// <summary>
    /// Set by Initialize and read through UserFilePath() and AppFilePath(); when the two strings
    /// are equal, both scopes share one document and one file.
    /// </summary>
    public string UserSettingsFilePath;
    public string AppSettingsFilePath;
    /// <summary>
    /// Created in Initialize; stays null if no class attribute names a type implementing
    /// ITextProvider.
    /// </summary>
    private ITextProvider _settings;
    private string _applicationName;

    public XmlFileSettingsProvider()
        : base()
    {
    }
    /// <summary>
    /// The UserFilePath and AppFilePath overloads are plain getter and setter pairs over the public
    /// fields; a path is checked only when a document is loaded or saved.
    /// </summary>
    public string UserFilePath()
    {
        return this.UserSettingsFilePath;
    }
    public void UserFilePath(string value)
    {
        this.UserSettingsFilePath = value;
    }
    public string AppFilePath()
    {
        return this.AppSettingsFilePath;
    }
    public void AppFilePath(string value)
    {
        this.AppSettingsFilePath = value;
    }
    public override void Initialize(string name, System.Collections.Specialized.NameValueCollection values)
    {
        Attribute[] attrs = Attribute.GetCustomAttributes(this.GetType(), true);

        //dynamically generate instance of specified application settings type
        for (int i = 0; i < attrs.Length; i++)
        {
            // The first attribute whose type implements ITextProvider wins, and the break below
            // stops the search there.
            if (attrs[i] is ApplicationSettingsTypeAttribute)
            {
                ApplicationSettingsTypeAttribute appSettingsAttr =
                    (ApplicationSettingsTypeAttribute)attrs[i];
                if (appSettingsAttr.SettingsTypeClass() != null)
                {
                    if (appSettingsAttr.SettingsTypeClass().GetInterfaces().Contains(
                        typeof(ITextProvider)))
                    {
                        // Activator.CreateInstance needs a public parameterless constructor on the
                        // named type.
                        this.InitializeApplicationSettingsClass(
                            (ITextProvider)Activator.CreateInstance(
                                appSettingsAttr.SettingsTypeClass()));
                        break;
                    }
                }
            }
        }
        // If no attribute qualified, ApplicationSettingsClass() returns null and this call throws
        // a NullReferenceException, so the attribute is a precondition.
        this.ApplicationName = this.ApplicationSettingsClass().GetApplicationName();

        this.UserFilePath(this.ApplicationSettingsClass().GetUserSettingsPath());
        this.AppFilePath(this.ApplicationSettingsClass().GetAppSettingsPath());

        // The base class receives the name from the settings type rather than the name argument.
        base.Initialize(this.ApplicationName, values);
    }
    protected ITextProvider ApplicationSettingsClass()
    {
        return _settings;
    }
    protected void InitializeApplicationSettingsClass(ITextProvider settings)
    {
        _settings = settings;
    }
    /// <summary>
    /// A missing or empty file yields an empty XDocument. An unreadable or malformed file yields
    /// null, so its settings read as unset and a save leaves the file as it is.
    /// </summary>
    private XDocument LoadDocument(bool appSettings)
    {
        XDocument xd = null;
        if (appSettings == true)
        {
            try
            {
                // Exceptions from an invalid path or from XDocument.Load both land in the catch
                // below.
                FileInfo fi = new FileInfo(this.AppFilePath());
                // Create new document or use existing?
                if (!fi.Exists || fi.Length == 0)
                {
                    xd = new XDocument();
                }
                else
                {
                    xd = XDocument.Load(this.AppFilePath());
                }
            }
            catch (Exception)
            {
                xd = null;
            }
        }
        else
        {
            try
            {
                FileInfo fi = new FileInfo(this.UserFilePath());
                // Create new document or use existing?
                if (!fi.Exists || fi.Length == 0)
                {
                    xd = new XDocument();
                }
                else
                {
                    xd = XDocument.Load(this.UserFilePath());
                }
            }
            catch (Exception)
            {
                xd = null;
            }
        }
        return xd;
    }

    private bool _AppSettingAttributeFound(SettingsProperty p)
    {
        return AttributeCheck(p, typeof(ApplicationScopedSettingAttribute));
    }

    private bool _UserSettingAttributeFound(SettingsProperty p)
    {
        return AttributeCheck(p, typeof(UserScopedSettingAttribute));
    }

    /// <summary>
    /// Validates the scope before answering: a property with both scope attributes or with neither
    /// throws, so every property handled by this provider must carry exactly one. Any type other
    /// than the two scope attributes yields false after that check.
    /// </summary>
    private bool AttributeCheck(SettingsProperty p, Type attr)
    {

        bool appAttr = p.Attributes[typeof(ApplicationScopedSettingAttribute)]
                        != null;
        bool userAttr = p.Attributes[typeof(UserScopedSettingAttribute)]
                        != null;

        if (userAttr && appAttr)
        {
            throw new Exception
                ("Setting cannot be both user and application scoped: " + p.Name);
        }

        if (!userAttr && !appAttr)
        {
            throw new Exception
                ("Setting must be either user or application scoped: " + p.Name);
        }

        if (attr == typeof(ApplicationScopedSettingAttribute))
        {
            return appAttr;
        }
        else if (attr == typeof(UserScopedSettingAttribute))
        {
            return userAttr;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Builds a value that is never dirty; a null document leaves SerializedValue unassigned.
    /// </summary>
    private SettingsPropertyValue CreatePropertyValue(
        XDocument pf, SettingsProperty p)
    {
        SettingsPropertyValue val = new SettingsPropertyValue(p);
        if (pf != null)
        {
            object o = null;

            String sec;
            if (_AppSettingAttributeFound(p))
            {
                sec = "applicationSettings";
            }
            else
            {
                sec = "userSettings";
            }

            // Looks up settings/applicationSettings or settings/userSettings and then the setting
            // whose name equals the property's; for example, a user-scoped "Width" reads the text
            // of settings/userSettings/setting[@name="Width"].
            XElement parent = pf.Element("settings");
            if (parent != null)
            {
                XElement xe = parent.Element(sec);
                if (xe != null)
                {
                    var query = xe.Elements("setting").
                        Where(elm => elm.Attribute("name").Value == val.Name);

                    // Two setting elements with the same name make SingleOrDefault throw; none
                    // leaves o null.
                    XElement x = query.SingleOrDefault();

                    if (x != null)
                    {
                        // Value is the element's concatenated text, stored as the serialized form
                        // that SettingsPropertyValue deserializes when PropertyValue is read.
                        o = x.Value;
                    }
                }
            }

            val.SerializedValue = o;
        }
        // Marked clean so that a freshly read value is skipped by SetPropertyValues until changed.
        val.IsDirty = false;
        return val;
    }
    private void CreateUserDirectory(String p)
    {
        // GetFullPath resolves a relative path against the current directory; GetDirectoryName
        // returns null for a root path, hence the null check.
        String dir = Path.GetDirectoryName(Path.GetFullPath(p));

        if (dir != null && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
    }
    /// <summary>
    /// Adds or updates one setting element, creating the root and the scope section as needed, so
    /// the document always ends with a single "settings" root.
    /// </summary>
    private void AppendPropertyValue(
        XDocument doc, SettingsPropertyValue val)
    {
        XElement root = doc.Element("settings");

        if (root == null)
        {
            // Clears whatever the document held, such as a different root element, before adding
            // the settings root; that content is lost on the next save.
            doc.RemoveNodes();
            doc.Add(root = new XElement("settings"));
        }

        XElement section = null;

        if (_AppSettingAttributeFound(val.Property))
        {
            section = root.Element("applicationSettings");
            if (section == null)
            {
                root.Add(section = new XElement("applicationSettings"));
            }
        }
        else
        {
            section = root.Element("userSettings");
            if (section == null)
            {
                root.Add(section = new XElement("userSettings"));
            }
        }

        // Matches by name like CreatePropertyValue, so a duplicate name throws here too.
        XElement x = section.Elements("setting")
            .Where(elm => elm.Attribute("name").Value == val.Name)
            .SingleOrDefault();

        if (x == null)
        {
            // A new setting is appended at the end of its section.
            section.Add(x = new XElement("setting"));
            x.SetAttributeValue("name", val.Name);
        }

        // XElement.SetValue refuses null, so a null value is kept as empty text.
        x.SetValue(val.SerializedValue ?? string.Empty);
    }
    public override string ApplicationName
    {
        get { return _applicationName; }
        set { _applicationName = value; }
    }

    /// <summary>
    /// Returns one value per property, in the order of coll, each read from the document of its
    /// scope.
    /// </summary>
    public override SettingsPropertyValueCollection GetPropertyValues(
        SettingsContext context,
        SettingsPropertyCollection coll)
    {
        SettingsPropertyValueCollection values =
                      new SettingsPropertyValueCollection();

        XDocument doc_app = null;
        XDocument doc_user = null;
        // These flags mark that a scope's document was already obtained within this call; a null
        // document is loaded again for the next setting of its scope.
        bool useApp = false;
        bool useUser = false;
        foreach (SettingsProperty prop in coll)
        {
            XDocument doc = null;
            // App scoped
            if (_AppSettingAttributeFound(prop) == true)
            {
                if (doc_app == null && useApp == false)
                {
                    //if same file as user, use the other XDocument
                    if (this.UserFilePath() == this.AppFilePath() && useUser == true)
                    {
                        doc_app = doc_user;
                    }
                    else
                    {
                        doc_app = this.LoadDocument(true);
                    }
                    // prevent subsequent load attempts
                    useApp = (doc_app != null);
                }
                doc = doc_app;
            }

            // User scoped
            if (_UserSettingAttributeFound(prop) == true)
            {
                if (doc_user == null && useUser == false)
                {
                    //if same file as app, use the other XDocument
                    if (this.UserFilePath() == this.AppFilePath() && useApp == true)
                    {
                        doc_user = doc_app;
                    }
                    else
                    {
                        doc_user = this.LoadDocument(false);
                    }
                    // prevent subsequent load attempts
                    useUser = (doc_user != null);
                }
                doc = doc_user;
            }

            // A null document gives an unset value, as CreatePropertyValue allows.
            SettingsPropertyValue val = this.CreatePropertyValue(doc, prop);
            values.Add(val);
        }
        return values;
    }
    /// <summary>
    /// Writes only dirty values; a scope's file is loaded and saved only if at least one dirty
    /// value of that scope appears.
    /// </summary>
    public override void SetPropertyValues(
        SettingsContext context,
        SettingsPropertyValueCollection col)
    {
        XDocument app = null;
        XDocument user = null;
        bool useApp = false;
        bool useUser = false;

        foreach (SettingsPropertyValue val in col)
        {

            // Skip unchanged properties
            if (val.IsDirty == false)
            {
                continue;
            }

            XDocument doc = null;

            // Choose application scoped or user scoped document
            if (_AppSettingAttributeFound(val.Property) == true)
            {
                if (app == null && useApp == false)
                {
                    //if same file as user, use the other XDocument
                    if (this.UserFilePath() == this.AppFilePath() && useUser == true)
                    {
                        app = user;
                    }
                    else
                    {
                        app = this.LoadDocument(true);
                    }
                    // prevent subsequent load attempts
                    useApp = (app != null);
                }
                doc = app;
            }

            if (_UserSettingAttributeFound(val.Property) == true)
            {
                if (user == null && useUser == false)
                {
                    //if same file as app, use the other XDocument
                    if (this.UserFilePath() == this.AppFilePath() && useApp == true)
                    {
                        user = app;
                    }
                    else
                    {
                        user = this.LoadDocument(false);
                    }
                    // prevent subsequent load attempts
                    useUser = (user != null);
                }
                doc = user;
            }

            // A null document means that scope's file could not be read, so the value is not
            // written.
            if (doc != null)
            {
                this.AppendPropertyValue(doc, val);
            }
        }

        // A document exists here only if a dirty value of its scope was seen and its file could be
        // read. With equal paths, the same tree is saved twice.
        if (app != null)
        {
            // The folder is created first because XDocument.Save fails when the target directory
            // does not exist.
            CreateUserDirectory(this.AppFilePath());
            // Save rewrites the whole file from the tree, which also carries every setting already
            // in the file and left unchanged by this call.
            app.Save(this.AppFilePath());
        }

        if (user != null)
        {
            CreateUserDirectory(this.UserFilePath());
            user.Save(this.UserFilePath());
        }
    }
}
