-- aftn_db: the OBREREN message store (MySQL; MariaDB here). Loaded by db/mariadb-setup.sh.
-- Tables and columns follow 025_ZENDALORNHibernateModel/src/OBREREN (mappings) and
-- 014 DataAccessLayer_OBREREN (the SQL it runs); 001 aftndbdump reads tbl_msg.full_text.
-- Plainest working form: no foreign keys, no triggers. Safe to load again (IF NOT EXISTS).

-- Messages. key_id is INT UNSIGNED because DataAccessLayer_OBREREN unboxes it as uint.
-- datetime_prm (time the row entered the store) is never written by the code's INSERT but is
-- filtered on by GetTelegrams(dateFrom, dateTo, ...), so it defaults to the insert time.
CREATE TABLE IF NOT EXISTS tbl_msg (
  key_id          INT UNSIGNED NOT NULL AUTO_INCREMENT,
  msg_type        VARCHAR(16)  NULL,
  kind_msg        VARCHAR(16)  NULL,
  msg_status      VARCHAR(16)  NULL,
  datetime_prm    DATETIME     NULL DEFAULT CURRENT_TIMESTAMP,
  datetime_prd    DATETIME     NULL,
  key_channel     INT          NOT NULL DEFAULT 1,
  msg_flags       INT          NULL,
  op_channel      VARCHAR(16)  NULL,
  Kn              SMALLINT     NULL,
  adv_mark        VARCHAR(64)  NULL,
  str_rating      VARCHAR(64)  NULL,
  str_adrs        TEXT         NULL,
  str_datetime    VARCHAR(64)  NULL,
  str_otpr        VARCHAR(255) NULL,
  slg_info_field  VARCHAR(255) NULL,
  msg_text        MEDIUMTEXT   NULL,
  full_text       MEDIUMTEXT   NULL,
  last_update     DATETIME     NULL,
  orig_key_id     INT          NULL,
  adexp_key       INT          NULL,
  arm_process     VARCHAR(64)  NULL,
  PRIMARY KEY (key_id)
) DEFAULT CHARSET=utf8mb4;

-- Outgoing queue. rating holds the PriorityRank name that SendTelegram writes ('SS', 'DD' ...),
-- so it is a string here although 025's TblQueue.Rating is short?.
CREATE TABLE IF NOT EXISTS tbl_queue (
  key_id          INT UNSIGNED NOT NULL AUTO_INCREMENT,
  key_channel     INT          NULL,
  msg_id          INT          NULL,
  Rating          VARCHAR(8)   NULL,
  tx_state        VARCHAR(16)  NULL,
  adv_text        VARCHAR(255) NULL,
  out_text        MEDIUMTEXT   NULL,
  date_send       DATETIME     NULL,
  auto_delete     TINYINT      NULL,
  PRIMARY KEY (key_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS adr_codes (
  Id              INT UNSIGNED NOT NULL,
  Name            VARCHAR(64)  NULL,
  Atext           TEXT         NULL,
  PRIMARY KEY (Id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS adr_collection (
  Id              INT UNSIGNED NOT NULL,
  Name            VARCHAR(64)  NULL,
  Atext           TEXT         NULL,
  PRIMARY KEY (Id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS adr_indexes (
  Id              INT UNSIGNED NOT NULL,
  Name            VARCHAR(64)  NULL,
  Atext           TEXT         NULL,
  PRIMARY KEY (Id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS channel_config (
  key_id            INT UNSIGNED NOT NULL,
  op_channel_send   VARCHAR(16)  NULL,
  op_channel_recv   VARCHAR(16)  NULL,
  last_num_send     SMALLINT     NULL,
  next_num_send     SMALLINT     NULL,
  last_num_recv     SMALLINT     NULL,
  next_num_recv     SMALLINT     NULL,
  last_work_date    DATETIME     NOT NULL,
  cks_adr           VARCHAR(64)  NULL,
  channel_own_adr   VARCHAR(64)  NULL,
  dev_type          VARCHAR(32)  NULL,
  com_protocol      VARCHAR(32)  NULL,
  tcp_protocol      VARCHAR(32)  NULL,
  man_dev           VARCHAR(32)  NULL,
  max_len           INT          NOT NULL DEFAULT 0,
  Speed             VARCHAR(16)  NULL,
  Csize             VARCHAR(16)  NULL,
  character_set     VARCHAR(32)  NULL,
  use_separator     TINYINT      NULL,
  send_cx           TINYINT      NULL,
  send_lr_cx        TINYINT      NULL,
  send_mis_cx       TINYINT      NULL,
  msg_auto_request  TINYINT      NULL,
  prd_prm_state     SMALLINT     NULL,
  Host              VARCHAR(255) NULL,
  Port              INT          NULL,
  series_num_send   SMALLINT     NULL,
  series_num_recv   SMALLINT     NULL,
  start_impulse     TINYINT      NULL,
  multiline_address TINYINT      NULL,
  send_qta_msr      TINYINT      NULL,
  work_on_schedule  TINYINT      NULL,
  split_text        TINYINT      NULL,
  check_recv_ss     TINYINT      NULL,
  auto_send_ss      TINYINT      NULL,
  ss_rating         VARCHAR(255) NULL,
  PRIMARY KEY (key_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS msg_templates (
  tmpl_name       VARCHAR(64)  NOT NULL,
  tmpl_to         TEXT         NULL,
  tmpl_from       TEXT         NULL,
  tmpl_text       MEDIUMTEXT   NULL,
  PRIMARY KEY (tmpl_name)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS tbl_events (
  event_id        INT UNSIGNED NOT NULL,
  event_type      VARCHAR(32)  NULL,
  event_datetime  DATETIME     NOT NULL,
  mod_from        VARCHAR(64)  NULL,
  mod_to          VARCHAR(64)  NULL,
  Data1           VARCHAR(255) NULL,
  Data2           INT          NULL,
  Data3           INT          NULL,
  Data4           INT          NULL,
  first_num       INT          NULL,
  second_num      INT          NULL,
  otpr_line       VARCHAR(64)  NULL,
  event_obr       TINYINT      NULL,
  Importance      VARCHAR(16)  NULL,
  PRIMARY KEY (event_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS tbl_mod_check (
  Id              INT UNSIGNED NOT NULL,
  State           VARCHAR(32)  NULL,
  mod_name        VARCHAR(64)  NULL,
  PRIMARY KEY (Id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS tbl_operators (
  Name            VARCHAR(64)  NOT NULL,
  Pass            VARCHAR(255) NULL,
  PRIMARY KEY (Name)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS tbl_tst_channel (
  key_id          INT UNSIGNED NOT NULL,
  key_channel     INT          NULL,
  txt_type        VARCHAR(32)  NULL,
  Text            TEXT         NULL,
  PRIMARY KEY (key_id)
) DEFAULT CHARSET=utf8mb4;
