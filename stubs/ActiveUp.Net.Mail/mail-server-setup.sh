#!/bin/bash
# Local POP3/SMTP peer for the ActiveUp.Net.Mail stand-in (stubs/ActiveUp.Net.Mail): Postfix (SMTP on
# 127.0.0.1:25, AUTH LOGIN/PLAIN through Dovecot) and Dovecot (POP3 on 127.0.0.1:110), nothing else.
# One mailbox: user zmail, password zmail, address zmail@localhost. Safe to run again.
set -e
export DEBIAN_FRONTEND=noninteractive
if ! command -v postfix >/dev/null || ! command -v dovecot >/dev/null; then
	echo "postfix postfix/main_mailer_type select Local only" | debconf-set-selections
	echo "postfix postfix/mailname string localhost" | debconf-set-selections
	apt-get install -y -q postfix dovecot-pop3d >/dev/null ||
		{ apt-get update -q >/dev/null && apt-get install -y -q postfix dovecot-pop3d >/dev/null; }
fi
id zmail >/dev/null 2>&1 || useradd -m -s /usr/sbin/nologin zmail
echo zmail:zmail | chpasswd
postconf -e inet_interfaces=loopback-only inet_protocols=ipv4 myhostname=localhost.localdomain \
	'mydestination=localhost, localhost.localdomain' mynetworks=127.0.0.0/8 relayhost= \
	smtpd_tls_security_level=none smtpd_sasl_auth_enable=yes smtpd_sasl_type=dovecot \
	smtpd_sasl_path=private/auth
# a config of its own (Debian's conf.d wants an SSL certificate that a container may lack)
cat > /etc/dovecot/zendalor.conf <<'CONF'
listen = 127.0.0.1
protocols = pop3
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
mail_location = mbox:~/mail:INBOX=/var/mail/%u
mail_privileged_group = mail
passdb {
  driver = pam
}
userdb {
  driver = passwd
}
service auth {
  unix_listener /var/spool/postfix/private/auth {
    mode = 0660
    user = postfix
    group = postfix
  }
}
CONF
# (re)start with this config, whichever Dovecot runs now
doveadm -c /etc/dovecot/zendalor.conf stop 2>/dev/null || true
dovecot -c /etc/dovecot/zendalor.conf
if postfix status >/dev/null 2>&1; then postfix reload; else postfix start; fi
# wait until both answer on 127.0.0.1
for i in $(seq 1 30); do
	(exec 3<>/dev/tcp/127.0.0.1/25 && exec 4<>/dev/tcp/127.0.0.1/110) 2>/dev/null && exit 0
	sleep 1
done
echo "mail-server-setup: SMTP/POP3 on 127.0.0.1 did not come up" >&2
exit 1
