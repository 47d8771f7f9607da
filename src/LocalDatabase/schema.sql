-- Local RaldeDex database (SQLite). DbLocal runs this script once, when it creates
-- LocalDatabase/RaldeDex.db; the administrator (0-0-0-0-0) is then added by DbLocal, because
-- his password is stored encrypted. Dates are seconds since 1970-01-01 and, like ages, NUMERIC
-- so that they compare and sort as numbers; flags are text ("True"/"False" or "1"/"0") as the
-- program writes them.

-- Media sets and their files, face templates and per-file recognition settings.
CREATE TABLE data_management (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_data_set TEXT NOT NULL UNIQUE,
    name TEXT NOT NULL UNIQUE,
    description TEXT,
    page_size TEXT,
    order_by TEXT,
    order_direction TEXT,
    user_created_guid TEXT,
    user_created_username TEXT,
    date_created NUMERIC
);

-- The media itself is the file LocalDatabase/Media/<guid_data_set>/<guid_data_item><file_extension>.
CREATE TABLE data_management_item (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_data_item TEXT NOT NULL UNIQUE,
    guid_data_set TEXT NOT NULL,
    file_secondary_id TEXT,
    file_hash TEXT,
    file_name TEXT,
    file_extension TEXT,
    file_type TEXT,
    file_author TEXT,
    file_author_username TEXT,
    file_date_created NUMERIC,
    file_date_imported NUMERIC,
    file_source_name TEXT,
    file_source_type TEXT,
    file_source_domain TEXT,
    file_source_url TEXT,
    file_description TEXT,
    file_url TEXT,
    file_duration TEXT,
    file_camera_name TEXT,
    file_exif TEXT,
    file_exif_author TEXT,
    file_exif_camera_brand TEXT,
    file_exif_camera_model TEXT,
    file_exif_camera_serial TEXT,
    file_exif_location_coordinates TEXT,
    file_location_name TEXT,
    file_location_country TEXT,
    file_location_state TEXT,
    file_location_city TEXT,
    file_location_address TEXT,
    file_location_postal_code TEXT,
    file_location_description TEXT,
    file_location_coordinates TEXT,
    is_face_detected TEXT,
    is_image TEXT,
    is_video TEXT,
    is_stream TEXT,
    is_processed TEXT,
    is_location_defined TEXT,
    is_exif_location_found TEXT,
    user_created_guid TEXT,
    user_created_username TEXT,
    thumbnail BLOB
);
CREATE INDEX data_management_item_set ON data_management_item (guid_data_set);

CREATE TABLE data_management_item_template (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_data_template TEXT NOT NULL UNIQUE,
    guid_data_item TEXT NOT NULL,
    guid_data_set TEXT,
    template BLOB,
    image BLOB,
    name TEXT,
    age NUMERIC,
    gender TEXT,
    xc TEXT,
    yc TEXT,
    w TEXT,
    is_processed TEXT DEFAULT 'False',
    user_created_guid TEXT,
    user_created_username TEXT,
    date_created NUMERIC
);
CREATE INDEX data_management_item_template_item ON data_management_item_template (guid_data_item);

-- config holds the item's ObjectDataItemConfig as JSON.
CREATE TABLE data_management_item_config (
    guid_data_item TEXT PRIMARY KEY,
    guid_data_set TEXT,
    config TEXT
);

-- Target sets, targets (profiles), their files, face templates, details and alert settings.
CREATE TABLE target_management (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_target_set TEXT NOT NULL UNIQUE,
    name TEXT NOT NULL UNIQUE,
    description TEXT,
    order_by TEXT,
    order_direction TEXT,
    user_created_guid TEXT,
    user_created_username TEXT,
    date_created NUMERIC
);

CREATE TABLE target_management_alert (
    guid_target_set TEXT PRIMARY KEY,
    target_priority TEXT,
    target_type TEXT,
    alert_email TEXT,
    alert_sms TEXT,
    email_recipients TEXT,
    sms_recipients TEXT,
    threshold_recognition_enabled TEXT,
    threshold_recognition TEXT
);

CREATE TABLE target_management_profile (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_target_profile TEXT NOT NULL UNIQUE,
    guid_target_set TEXT NOT NULL,
    file_secondary_id TEXT,
    name TEXT,
    surname TEXT,
    birth_date TEXT,
    birth_city TEXT,
    birth_country TEXT,
    gender TEXT,
    age NUMERIC,
    type TEXT,
    priority TEXT,
    description TEXT,
    is_processed TEXT,
    user_created_guid TEXT,
    user_created_username TEXT,
    date_created NUMERIC
);
CREATE INDEX target_management_profile_set ON target_management_profile (guid_target_set);

CREATE TABLE target_management_profile_alert (
    guid_target_profile TEXT PRIMARY KEY,
    guid_target_set TEXT,
    alert_email TEXT,
    alert_sms TEXT,
    alert_application TEXT,
    email_recipients TEXT,
    sms_recipients TEXT,
    alert_retention TEXT
);

CREATE TABLE target_management_profile_details (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_target_detail TEXT NOT NULL UNIQUE,
    guid_target_profile TEXT NOT NULL,
    guid_target_set TEXT,
    detail_type TEXT,
    detail_value TEXT,
    detail_description TEXT,
    user_created_guid TEXT,
    user_created_username TEXT,
    date_created NUMERIC
);

CREATE TABLE target_management_item (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_target_item TEXT NOT NULL UNIQUE,
    guid_target_profile TEXT NOT NULL,
    guid_target_set TEXT NOT NULL,
    file_secondary_id TEXT,
    file_hash TEXT,
    file_name TEXT,
    file_extension TEXT,
    file_type TEXT,
    file_author TEXT,
    file_author_username TEXT,
    file_date_created NUMERIC,
    file_date_imported NUMERIC,
    file_source_name TEXT,
    file_source_type TEXT,
    file_source_domain TEXT,
    file_source_url TEXT,
    file_description TEXT,
    file_url TEXT,
    file_duration TEXT,
    file_camera_name TEXT,
    file_exif TEXT,
    file_exif_author TEXT,
    file_exif_camera_brand TEXT,
    file_exif_camera_model TEXT,
    file_exif_camera_serial TEXT,
    file_exif_location_coordinates TEXT,
    file_location_name TEXT,
    file_location_country TEXT,
    file_location_state TEXT,
    file_location_city TEXT,
    file_location_address TEXT,
    file_location_postal_code TEXT,
    file_location_description TEXT,
    file_location_coordinates TEXT,
    is_processed TEXT,
    is_exif_location_found TEXT,
    user_created_guid TEXT,
    user_created_username TEXT,
    media BLOB,
    thumbnail BLOB
);
CREATE INDEX target_management_item_profile ON target_management_item (guid_target_profile);

CREATE TABLE target_management_item_template (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_target_template TEXT NOT NULL UNIQUE,
    guid_target_item TEXT,
    guid_target_profile TEXT NOT NULL,
    guid_target_set TEXT NOT NULL,
    image BLOB,
    template BLOB,
    name TEXT,
    age NUMERIC,
    gender TEXT,
    user_created_guid TEXT,
    user_created_username TEXT,
    date_created NUMERIC
);
CREATE INDEX target_management_item_template_profile ON target_management_item_template (guid_target_profile);
CREATE INDEX target_management_item_template_set ON target_management_item_template (guid_target_set);

-- Projects: the sets each one holds (one set per row, the other guid empty) and its journal.
CREATE TABLE project_management (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_project_set TEXT NOT NULL UNIQUE,
    name TEXT NOT NULL UNIQUE,
    description TEXT,
    status TEXT,
    is_open TEXT,
    order_by TEXT,
    order_direction TEXT,
    user_created_guid TEXT,
    user_created_username TEXT,
    date_created NUMERIC
);

CREATE TABLE project_management_item (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_project_set TEXT NOT NULL,
    guid_data_set TEXT,
    guid_target_set TEXT
);

CREATE TABLE project_management_activity (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid TEXT NOT NULL UNIQUE,
    guid_project TEXT NOT NULL,
    description TEXT,
    user_created_guid TEXT,
    user_created_username TEXT,
    date_created NUMERIC
);

-- Users; the password is encrypted with Converter.Encrypt.
CREATE TABLE user_management (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid TEXT NOT NULL UNIQUE,
    guid_user_type TEXT,
    name TEXT,
    surname TEXT,
    username TEXT NOT NULL UNIQUE,
    password TEXT,
    status TEXT,
    license_type TEXT,
    alert_email TEXT,
    alert_sms TEXT,
    alert_application TEXT,
    alert_recipients_email TEXT,
    alert_recipients_sms TEXT,
    alert_retention TEXT,
    date_created NUMERIC,
    date_activity TEXT
);

-- One row per setting: "License" (the encrypted licence), "Email", "Sms" (encrypted JSON).
CREATE TABLE system_configuration (
    configuration_type TEXT PRIMARY KEY,
    config TEXT
);

CREATE TABLE system_log (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    item TEXT,
    message TEXT,
    type TEXT,
    source_file TEXT,
    source_method TEXT,
    connection_name TEXT,
    date_created NUMERIC
);

-- Jobs (JOB_), one row per job with its source, destination, schedule and last run.
CREATE TABLE job_management (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid_job TEXT NOT NULL UNIQUE,
    name TEXT,
    job_type TEXT,
    date_created NUMERIC,
    is_active TEXT,
    is_active_status TEXT,
    source_type TEXT,
    source_version TEXT,
    source_ip TEXT,
    source_port TEXT,
    source_username TEXT,
    source_password TEXT,
    source_database TEXT,
    destination_type TEXT,
    destination_guid TEXT,
    destination_label TEXT,
    destination_ip TEXT,
    destination_port TEXT,
    destination_username TEXT,
    destination_password TEXT,
    destination_database TEXT,
    raldedex_ip TEXT,
    raldedex_port TEXT,
    raldedex_username TEXT,
    raldedex_password TEXT,
    run_elapsed TEXT,
    run_last_run TEXT,
    run_next_run TEXT,
    run_offset TEXT,
    run_limit TEXT,
    run_processed TEXT,
    run_not_processed TEXT,
    run_processed_total TEXT,
    run_repeat_type TEXT,
    run_repeat_type_label TEXT,
    run_repeat_value TEXT,
    action_increase_sequentially TEXT,
    action_delete_after TEXT,
    action_backup_errors TEXT,
    is_directory_structure TEXT,
    is_check_quality TEXT,
    is_check_resolution TEXT,
    is_check_rotate TEXT,
    group_characters TEXT,
    param_1 TEXT,
    param_2 TEXT
);

-- Surveillance journal; the snapshot is LocalDatabase/Surveillance/<guid_data_set>/<guid>.jpg.
CREATE TABLE surveillance_intelligence (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid TEXT NOT NULL UNIQUE,
    guid_data_set TEXT,
    guid_data_item TEXT,
    guid_target_set TEXT,
    guid_target_profile TEXT,
    guid_target_template TEXT,
    date_created NUMERIC,
    target_name TEXT,
    similarity TEXT,
    template BLOB,
    file_location_coordinates TEXT,
    file_location_description TEXT,
    is_recognized TEXT,
    is_unknown TEXT,
    user_created_guid TEXT,
    user_created_username TEXT,
    guid_project_set TEXT,
    project_name TEXT
);
CREATE INDEX surveillance_intelligence_item ON surveillance_intelligence (guid_data_item);

-- Thermal screening settings log (DbCustomThermal): threshold, ambient, pop-up, e-mail, SMS,
-- e-mail recipients, SMS recipients, sound.
CREATE TABLE custom_thermal (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    param_1 TEXT,
    param_2 TEXT,
    param_3 TEXT,
    param_4 TEXT,
    param_5 TEXT,
    param_6 TEXT,
    param_7 TEXT,
    param_8 TEXT,
    date_created NUMERIC
);

-- The two system media sets, which DM_Edit refuses to delete: the cameras (source type t2,
-- a DirectShow device index) and the IP streams (t11, a stream URL) that gate mode, thermal
-- screening and surveillance play.
INSERT INTO data_management (guid_data_set, name, description, page_size, order_by, order_direction, user_created_guid, user_created_username, date_created)
VALUES ('0-0-0-0-1', 'Cameras', 'System media set: cameras', '25', 'file_name', 'ASC', '0-0-0-0-0', 'admin', '0');
INSERT INTO data_management (guid_data_set, name, description, page_size, order_by, order_direction, user_created_guid, user_created_username, date_created)
VALUES ('0-0-0-0-2', 'IP Streams', 'System media set: IP streams', '25', 'file_name', 'ASC', '0-0-0-0-0', 'admin', '0');
